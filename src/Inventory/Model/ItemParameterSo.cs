/*
 * An asset naming one parameter of an item's state, such as its durability.
 */
using UnityEngine;

namespace Inventory.Model
{
    [CreateAssetMenu]
    public class ItemParameterSo : ScriptableObject
    {
    }
}
