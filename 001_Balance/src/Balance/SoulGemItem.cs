/*
 * Hero soul gem item tied to one card, taking its icon and texts from that card; these are empty
 * when no card is set.
 */
using UnityEngine;
using System.Linq;
using NetworkProtocol.Cards;

namespace Balance
{
    public class SoulGemItem : Item
    {
        /// <summary>
        /// Linear search over all SoulGemItem objects; returns null when no gem references the
        /// card.
        /// </summary>
        public static SoulGemItem Get(Card card)
        {
            return BalanceObject<Item>.GetAll<SoulGemItem>().FirstOrDefault(it => it.card == card);
        }

        /// <summary>
        /// Delegates using the instance's card.
        /// </summary>
        public static SoulGemItem Get(CardInstance cardInstance)
        {
            return Get(cardInstance.card);
        }

        public Card card;

        public override AssetRef<Sprite> Icon { get { return card ? card.detail.icon : AssetRef<Sprite>.Empty; } }

        public override string Caption { get { return card ? LC.T("hero_fragment_caption", card.Caption) : string.Empty; } }

        public override string Description  { get { return card ? LC.T("hero_fragment_description", card.Caption) : string.Empty; } }

        public override bool HasCustomPresentation { get { return true; } }
        
        public override bool CanBeCrafted { get { return false; } }
    }
}
