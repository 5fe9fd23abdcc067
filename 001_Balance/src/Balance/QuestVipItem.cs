/*
 * Item that wraps another item, with an amount that depends on the player's VIP status, while
 * presentation, price, rarity and saturation price are taken from the wrapped item. When item is
 * unset, the getters fall back to empty strings, an empty icon, zero prices and basic rarity, and
 * the setters discard values.
 */
using UnityEngine;
using NetworkProtocol;
using Balance;

namespace Balance
{
    public class QuestVipItem : Item
    {
        public Item item;

        [SerializeField]
        private ValueModifierTable amountTable;

        /// <summary>
        /// Looks up the modifier for status.Status and truncates it to int.
        /// </summary>
        public int GetAmount(VipStatus status)
        {
            return (int)amountTable.GetModifier(status.Status);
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
        /// Always uses custom presentation and is never tradable, craftable or consumable.
        /// </summary>
        public override bool HasCustomPresentation { get { return true;} }

        public override bool CanBeTraded { get { return false;} }
        
        public override bool CanBeCrafted { get {  return false;} }

        public override bool CanBeConsumed { get {  return false;} }
    }
}
