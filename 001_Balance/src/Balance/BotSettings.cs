/*
 * Balance data for bots: fixed card sets, tables keyed by rank for level, card level, rarity,
 * stars and card count, and rank bounds for decks and crusade rivals.
 */
using System;
using NetworkProtocol;
using UnityEngine;

namespace Balance
{
	public class BotSettings : BalanceObject<BotSettings>
	{
		[Serializable]
		public class Set
		{
			public Card[] cards;
		}

		public Set[] sets;

		public ValueModifierTable levelFromRank;
		public ValueModifierTable cardLevelFromRank;
		public ValueModifierTable rarityFromRank;
		public ValueModifierTable starsFromRank;
		public ValueModifierTable cardsCountFromRank;

		public int autoTestDecksCount;

		public int maxDeckRank;
		public int minDeckRank;

		public int maxCrusadeRivalsRank;
		public int minCrusadeRivalsRank;
	}
}
