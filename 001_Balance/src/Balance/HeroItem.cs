/*
 * An item that stands for a hero card. Its icon, caption and description come from the linked
 * card, with empty values when no card is set. It uses a custom presentation and cannot be traded,
 * crafted or consumed.
 */
using UnityEngine;
using NetworkProtocol;
using NetworkProtocol.Cards;
using System.Linq;

namespace Balance
{
    public class HeroItem : Item
    {
        public Card card;

        public override AssetRef<Sprite> Icon
        {
            get { return !card ? AssetRef<Sprite>.Empty : card.detail.icon; }
        }

        public override string Caption
        {
            get
            {
                return !card ? string.Empty : card.Caption;
            }
        }

        public override string Description
        {
            get
            {
                return !card ? string.Empty : card.Description; 
            }
        }

        public override bool HasCustomPresentation { get { return true; } }

        public override bool CanBeTraded { get { return false; } }
        public override bool CanBeCrafted { get { return false; } }
        public override bool CanBeConsumed { get { return false; } }

        public static HeroItem Get(Card card)
        {
            // Scans all hero items in order and returns the first one linked to this card, or
            // null.
            return BalanceObject<Item>.GetAll<HeroItem>().FirstOrDefault(it => it.card == card);
        }

        public static HeroItem Get(CardInstance cardInstance)
        {
            return Get(cardInstance.card);
        }
    }
}
