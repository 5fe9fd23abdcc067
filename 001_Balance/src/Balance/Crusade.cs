/*
 * Settings for the crusade mode: a coin formula, an ordered list of stage entries, a restoration
 * period, an HP regeneration modifier, a level filter and an opponent count.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Balance
{
	public class Crusade : BalanceObject<Crusade>
	{
		[Serializable]
		public class Entry
		{
			public Background background;
			public int crusadeCoins;
			public string captionKey = string.Empty;
			public string descriptionKey = string.Empty;
			public RewardProbabilityTable rewardTable;

			/// <summary>
			/// The caption and description are localized from their keys each time they are read.
			/// </summary>
			public string caption
			{
				get { return LC.T(captionKey); }
			}

			public string description
			{
				get
				{
					return LC.T(descriptionKey);
				}
			}
		}

		public CoinsByStageAndLevelFormula coinsFormula;
		public Entry[] entries;

		public TimeSpanContainer restorationPeriod;
		public double hpRegenerationModificator = 3;

		public int levelFilter;

		public int travelOpponentsCount = 15;
	}
}
