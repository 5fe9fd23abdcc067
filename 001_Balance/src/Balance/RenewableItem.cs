/*
 * Renewable item with Energy as its only type; it has no rarity, cannot be traded or crafted, and
 * uses fixed text keys whatever its type.
 */
using UnityEngine;

namespace Balance
{
    public class RenewableItem : Item
    {
        public enum Type
        {
            Energy
        }

        public Type type;

        public override bool HasRarity { get { return false; } }

        public override bool CanBeTraded { get { return false; } }

        public override bool CanBeCrafted { get { return false; } }

        public override string Caption { get { return LC.T("torches_caption"); } }

        public override string Description { get { return LC.T("torches_description"); } }

    }
}
