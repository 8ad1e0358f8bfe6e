/*
 * An item asset. A stackable item shares a slot with others of its kind, up to MaxStackSize.
 */
using UnityEngine;

namespace Inventory.Model
{
    public class ItemSo : ScriptableObject
    {
        [field: SerializeField]
        public bool IsStackable { get; set; }

        [field: SerializeField]
        public int MaxStackSize { get; set; } = 1;
    }
}
