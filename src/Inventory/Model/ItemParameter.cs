/*
 * One entry of an item's state. Two entries are equal when they name the same parameter, whatever
 * their values, so a list's Contains and IndexOf find the entry that a modifier changes.
 */
using System;

namespace Inventory.Model
{
    [Serializable]
    public struct ItemParameter : IEquatable<ItemParameter>
    {
        public ItemParameterSo itemParameter;
        public float value;

        public bool Equals(ItemParameter other)
        {
            return other.itemParameter == itemParameter;
        }
    }
}
