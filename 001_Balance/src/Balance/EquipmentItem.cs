/*
 * An equipment item with primary and secondary stat bonuses, each with a separate enchant variant.
 * Both methods return a dictionary keyed by stat type. Primary stats are included only when
 * withBaseStats is true, and the secondary stats are then merged in with AddRange.
 */
using UnityEngine;
using System.Collections.Generic;
using NetworkProtocol;

namespace Balance
{
	public class EquipmentItem : Item
	{
		public int minLevel;
		public BaseStats primaryStatsBonus;
		public BaseStats primaryStatsBonusEnchant;
		public Stats otherStatsBonus;
		public Stats otherStatsBonusEnchant;

		public Dictionary<StatType, double> GetStatsBonusByType(bool withBaseStats = false)
		{
			Dictionary<StatType, double> stats = null;

			if (withBaseStats)
			{
				stats = primaryStatsBonus.GetBaseStatsByType();
			} 
			else
			{
				stats = new Dictionary<StatType, double>();
			}

			stats.AddRange(otherStatsBonus.GetStatsByType(false, true));

			return stats;
		}

		public Dictionary<StatType, double> GetStatsBonusEnchantByType(bool withBaseStats = false)
		{
			Dictionary<StatType, double> stats = null;

			if (withBaseStats)
			{
				stats = primaryStatsBonusEnchant.GetBaseStatsByType();
			}
			else
			{
				stats = new Dictionary<StatType, double>();
			}

			stats.AddRange(otherStatsBonusEnchant.GetStatsByType(false, true));

			return stats;
		}
	}
}
