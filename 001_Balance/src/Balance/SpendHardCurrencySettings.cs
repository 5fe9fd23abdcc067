/*
 * Defines the reward track for spending hard currency. Each RewardInfo entry unlocks at a
 * cumulative spend threshold and is claimed in order through the profile's LastRewardRecieved
 * index. RewardInfo also picks the hero cards a reward should focus on. It combines the profile's
 * top bought and farmed heroes, a card close to its next evolution, the last arena squad and
 * seeded random deck cards, and always returns four ids.
 */
using System;
using NetworkProtocol;
using System.Collections.Generic;
using System.Linq;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;

namespace Balance
{

	public class SpendHardCurrencySettings : BalanceObject<SpendHardCurrencySettings>
	{
		public bool giveForBuyHardCurrency;
		public CurrencyType hardCurrencyType;
		public RewardInfo[] rewards;

		public int remainSoulgemForEvolve = 2;
		
		/// <summary>
		/// The next claimable index is LastRewardRecieved + 1, so a value of -1 points at entry 0.
		/// For example, with last = 0, rewards[1] at 500, total spent 300 and current 250, the sum
		/// is 550, so a reward is available. Past the last entry it always returns false.
		/// </summary>
		public bool IsNewRewardAvailable(PlayerProfile profile)
		{
			int rewInd = profile.SpendHardCurrency.LastRewardRecieved + 1;

			if (rewInd >= rewards.Length)
				return false;

			return profile.SpendHardCurrency.TotalSpended + profile.SpendHardCurrency.CurrentAmount >= rewards[rewInd].spendHardCurrencyAmount;
		}
			
		public class RewardInfo
		{
			public int spendHardCurrencyAmount;
			public int soulgemAmount = 1;
			public ItemStack[] items;
			public bool fixedSoulgemReward = false;

			public List<Card> Heroes(PlayerProfile profile)
			{
				var res = new List<Card>();

				// Fixed soulgem rewards target no heroes. Otherwise each stored hero id is
				// resolved through the deck.
				if (fixedSoulgemReward)
				{
					return res;
				}

				foreach (var heroId in profile.SpendHardCurrency.Heroes)
				{
					res.Add(profile.Deck.GetCard(heroId).card);
				}
				
				return res;
			}

			public List<int> CalculateUsefulCards(PlayerProfile profile, int seed)
			{
				var res = new HashSet<int>();

				// The random source is seeded, so the same seed and profile give the same random
				// fill below.
				var rnd = new System.Random(seed);
				
				// Takes the bought hero with the highest value. Keys are strings and are parsed as
				// integer ids. Entries tied on value keep their dictionary enumeration order.
				if (profile.SpendHardCurrency.BoughtHeroes.Count > 0)
				{
					var boughtByVal =
						profile.SpendHardCurrency.BoughtHeroes.OrderBy(x => -x.Value).ToList();
					res.Add(Int32.Parse(boughtByVal[0].Key));
				}

				if (profile.SpendHardCurrency.FarmHeroes.Count > 0)
				{
					var farmByVal =
						profile.SpendHardCurrency.FarmHeroes.OrderBy(x => -x.Value).ToList();
					res.Add(Int32.Parse(farmByVal[0].Key));
				}

				var soulgemByVal = new List<KeyValuePair<int, int>>();
				foreach (var card in profile.Deck.Cards)
				{
					var remainSoulgem = 0;
					var it = profile.Inventory[card.card];
					if (it != null) remainSoulgem = it.Amount;

					// Remaining soulgems are the requirement for the card's stars minus those
					// owned. Stars are clamped into the table. For example, if the table holds 30
					// for 3 stars and 29 are owned, 1 remains. That is below the default threshold
					// of 2, so the card qualifies. The threshold is read from the global
					// B.gameSettings, not from this instance's field.
					remainSoulgem = B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[Mathf.Clamp(card.Stars, 0, B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars.Length - 1)] - remainSoulgem;
					
					if (remainSoulgem < B.gameSettings.spendHardCurrency.remainSoulgemForEvolve)
					{
						soulgemByVal.Add(new KeyValuePair<int, int>(card.NetworkId, remainSoulgem));
					}
				}

				if (soulgemByVal.Count > 0)
				{
					// Among qualifying cards, the one with the most soulgems still missing is
					// chosen.
					soulgemByVal = soulgemByVal.OrderBy(x => -x.Value).ToList();
					res.Add(soulgemByVal[0].Key);
				}

				if (profile.Multiplayer.Arena != null && profile.Multiplayer.Arena.LastBattleSquad != null)
				{
					// Last arena squad ids fill the set up to four. The HashSet drops ids already
					// chosen.
					for (int i = 0; (res.Count < 4) && (i < profile.Multiplayer.Arena.LastBattleSquad.Count); i++)
					{
						res.Add(profile.Multiplayer.Arena.LastBattleSquad[i]);
					}
				}

				var resList = res.ToList();
				
				if (resList.Count < 4)
				{
					// Draws random deck cards for the missing slots, capped by the deck size.
					// These are appended to the list, not the set.
					foreach (var randData in profile.Deck.Cards.GetRandomArray(Math.Min(profile.Deck.Cards.Count, 4 - res.Count), rnd))
					{
						resList.Add(randData.NetworkId);
					}
				}

				while (resList.Count < 4)
				{
					// Fill the remaining slots by repeating the first card
					resList.Add(resList[0]);
				}

				return resList;
			}
		}
	}
}
