/*
 * Describes a repeatable challenge: its localized texts, attempt limits, restoration period,
 * weekday availability, enemy modifier and difficulty levels. Each level entry builds one enemy
 * deck per configured wave and exposes its level, stars and rarity as a LevelDescription.
 * isAvailable treats times before the daily reset hour as the previous day, then checks that
 * weekday against the list.
 */
using UnityEngine;
using System.Collections.Generic;
using NetworkProtocol;
using System;
using NetworkProtocol.Cards;

namespace Balance
{
	public class Challenge : BalanceObject<Challenge>
	{
		[System.Serializable]
		public class ChalangeEntry
		{
			public int level = 1;
			public int stars = 1;
			public int unlockAtLevel;
			public int baseExp;
			public ValueModifierTable expModifier;
			public RewardProbabilityTable rewardTable;
			public int rarity;
			public BattleDetails[] waves;

			public LevelDescription levelDescription {
				get
				{
					return new LevelDescription () {
						level = level,
						stars = stars,
						rarity = rarity
					};
				}
			}

			/// <summary>
			/// Each wave deck gets its own network id block. A start of 1000 with an offset of 100
			/// gives decks starting at 1000, 1100 and 1200. The last GenerateDeck argument is fixed
			/// at 1.
			/// </summary>
			public List<Deck> GenerateWavesDecks(int generatedNetworkIdStart, int networkIdOffset)
			{
				var decks = new List<Deck>();
				foreach(var unit in waves)
				{
					decks.Add(unit.GenerateDeck(generatedNetworkIdStart, level, stars, rarity, 1d));
					generatedNetworkIdStart += networkIdOffset;
				}
				return decks;
			} 
		}

		public enum Type
		{
			Church,
			TreeOfLife,
			EggsOfFate
		}

		public Type type;
		public string captionKey = string.Empty;
		public string descriptionKey = string.Empty;
		public int maxAttempsInRow = 1;
		public int maxAttemps = 5;
		public TimeSpanContainer restorationPeriod;
		public DayOfWeek[] availableAtDays;
		public int dropCoeff = 1;
		public ChallengeEnemyModificator modificator;
		public Card card;
		public CardTag[] tagFilters;
		public ChalangeEntry[] levels;

		public string caption
		{
			get { return LC.T(captionKey); }
		}

		public string description
		{
			get { return LC.T(descriptionKey); }
		}

		public bool isAvailable(DateTime time)
		{
            var day = time.DayOfWeek;
            // Before the reset hour the time still counts as the previous game day. With resetHour
            // 5, Tuesday 03:00 is checked as Monday.
            if (time.TimeOfDay.Hours < B.gameSettings.timeZone.resetHour)
            {
                time = time - TimeSpan.FromDays(1);
                day = time.DayOfWeek;
            }
			// The challenge is available only if that weekday appears in availableAtDays, so an
			// empty array means it is never available.
			var index = Array.FindIndex(availableAtDays, (DayOfWeek x) => x == day);
			return index != -1;
		}
	}
}
