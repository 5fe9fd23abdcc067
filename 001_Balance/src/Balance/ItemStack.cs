/*
 * Pairs an item with an amount that defaults to one; an Item converts implicitly into a stack of
 * one.
 */
using UnityEngine;
using System;

namespace Balance
{
    [Serializable]
    public class ItemStack
    {
        public Item item;
        public int amount = 1;

        public override string ToString()
        {
            return string.Format("[ItemStack] {0}:{1}", item.name, amount);
        }

        public static implicit operator ItemStack(Item item)
        {
            ItemStack stack = new ItemStack();
            stack.item = item;
            stack.amount = 1;

            return stack;
        }
    }
}
