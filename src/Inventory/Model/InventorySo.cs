/*
 * The player's inventory asset: Size slots, each empty or holding an item, its quantity and state.
 * AddItem tops up the stacks of a stackable item first, then fills empty slots, and returns the
 * quantity that did not fit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Inventory.Model
{
    [CreateAssetMenu]
    public class InventorySo : ScriptableObject
    {
        [SerializeField]
        private List<InventoryItem> inventoryItems = new List<InventoryItem>();

        [field: SerializeField]
        public int Size { get; private set; } = 10;

        public int AddItem(ItemSo item, int quantity, List<ItemParameter> itemState = null)
        {
            // Slots are padded up to Size on every call, so an asset made with an empty list gets
            // its ten empty slots on the first add. A list longer than Size is left as it is.
            while (inventoryItems.Count < Size)
            {
                inventoryItems.Add(new InventoryItem());
            }

            // The first pass only tops up existing stacks of the same item. A full stack adds 0,
            // and a non-stackable item skips this pass entirely.
            for (int i = 0; i < inventoryItems.Count && quantity > 0 && item.IsStackable; i++)
            {
                if (inventoryItems[i].item == item)
                {
                    InventoryItem stack = inventoryItems[i];
                    // Example: quantity 3 with MaxStackSize 5 and a stack of 4 adds 1 here,
                    // leaving 2 for the empty-slot pass.
                    int added = Math.Min(quantity, item.MaxStackSize - stack.quantity);
                    stack.quantity += added;
                    inventoryItems[i] = stack;
                    quantity -= added;
                }
            }

            for (int i = 0; i < inventoryItems.Count && quantity > 0; i++)
            {
                if (inventoryItems[i].IsEmpty)
                {
                    // A non-stackable item takes one unit per slot, so quantity 3 fills three
                    // empty slots.
                    int added = item.IsStackable ? Math.Min(quantity, item.MaxStackSize) : 1;
                    // The state is copied into a new list, so the slot does not share the caller's
                    // list object.
                    inventoryItems[i] = new InventoryItem
                    {
                        item = item,
                        quantity = added,
                        itemState = new List<ItemParameter>(itemState ?? new List<ItemParameter>())
                    };
                    quantity -= added;
                }
            }
            // A nonzero result is the quantity left when slots ran out; 0 means everything fit.
            return quantity;
        }
    }

    [Serializable]
    public struct InventoryItem
    {
        public int quantity;
        public ItemSo item;
        public List<ItemParameter> itemState;

        /// <summary>
        /// A default slot has no item, so padding with new InventoryItem() makes empty slots.
        /// </summary>
        public bool IsEmpty => item == null;
    }
}
