/*
 * An item asset that AgentWeapon can put in the player's hand.
 */
using UnityEngine;

namespace Inventory.Model
{
    [CreateAssetMenu]
    public class EquippableItemSo : ItemSo
    {
    }
}
