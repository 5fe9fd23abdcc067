/*
 * Item whose caption and description keys are built from its rarity; it always has a rarity and
 * cannot be traded, crafted or consumed.
 */
using UnityEngine;
using FullInspector;
using NetworkProtocol;
using System.Linq;

namespace Balance
{
    public class RandomItem : Item
    {
        public override bool HasRarity { get { return true; } }

        public override bool CanBeTraded { get { return false; } }

        public override bool CanBeCrafted { get { return false; } }

        public override bool CanBeConsumed { get { return false; } }

        /// <summary>
        /// Rarity Basic yields the key random_item_basic_cap.
        /// </summary>
        public override string Caption { get { return LC.T("random_item_" + rarity.ToString().ToLower() + "_cap"); } }

        public override string Description { get { return LC.T("random_item_" + rarity.ToString().ToLower() + "_desc"); } }

        /// <summary>
        /// Linear search over all RandomItem objects; returns null when none has this rarity.
        /// </summary>
        public static RandomItem Get(ItemRarity rarity)
        {
            return BalanceObject<Item>.GetAll<RandomItem>().FirstOrDefault(eq => eq.rarity == rarity);
        }
    }
}
