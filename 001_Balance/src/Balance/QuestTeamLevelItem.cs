/*
 * Item that wraps another item, with an amount that scales with team level through amountTable,
 * while caption, description, icon, price, rarity and saturation price are forwarded from the
 * wrapped item. When item is unset, the getters return empty or zero defaults, and the setters
 * ignore assigned values.
 */
using UnityEngine;
using Balance;

namespace Balance
{
    public class QuestTeamLevelItem : Item
    {
        public Item item;

        [SerializeField]
        private ValueModifierTable amountTable;

        /// <summary>
        /// The table's modifier is truncated to int, so 2.9 becomes 2.
        /// </summary>
        public int GetAmount(int teamLevel)
        {
            return (int)amountTable.GetModifier(teamLevel);
        }

        public override string Caption
        {
            get { return !item ? string.Empty : item.Caption; }
        }

        public override string Description
        {
            get { return !item ? string.Empty : item.Description; }
        }

        public override AssetRef<Sprite> Icon
        {
            get { return !item ? AssetRef<Sprite>.Empty : item.Icon; }
        }

        public override int goldPrice
        {
            get { return !item ? 0 : item.goldPrice; }
            set { }
        }

        public override ItemRarity rarity
        {
            get { return !item ? ItemRarity.Basic : item.rarity; }
            set { }
        }

        public override int saturationPrice { get { return !item ? 0 : item.saturationPrice; } }

        public override bool HasRarity { get { return item && item.HasRarity; } }

        /// <summary>
        /// Marked as custom presentation and barred from trading, crafting and consuming.
        /// </summary>
        public override bool HasCustomPresentation { get { return true; } }

        public override bool CanBeTraded { get { return false; } }
        
        public override bool CanBeCrafted { get { return false; } }

        public override bool CanBeConsumed { get { return false; } }
    }
}
