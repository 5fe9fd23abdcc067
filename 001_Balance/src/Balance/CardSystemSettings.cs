using System;
using UnityEngine;

namespace Balance
{
	/// <summary>
	/// Game settings section with the rules shared by all heroes: levels, skills, mana, damage
	/// and how primary stats turn into battle stats.
	/// </summary>
	[Serializable]
	public class CardSystemSettings
	{
		public Card[] availableCards = new Card[0];
		public int maxHeroesInSquad = 5;
		public int maxCardStars = 5;
		public int maxSkillLevel = 100;
		public int cardSkillsCount = 4;
		public ExperienceCurve experienceCurve;

		/// <summary>
		/// Per skill slot: the rarity that unlocks it, and how many levels the skill stays below
		/// the hero.
		/// </summary>
		public int[] unlockSkillAtRarity = new int[0];
		public int[] skillLevelCap = new int[0];
		/// <summary>
		/// Coins to raise a skill, per skill slot, by the skill's current level.
		/// </summary>
		public ValueByLevelFormula[] skillUpgradePrice = new ValueByLevelFormula[0];

		public double requiredMana = 100;
		public double killManaPack = 20;
		public double bigDamageManaPack = 10;
		public double smallDamageManaPack = 5;
		public double damagePercentThresholdForRecieveBigManaPack = 0.1;

		public ArmorFormula armorFormula;
		public double maxPenetration = 1;
		public int critMaxLevelDelta = 5;
		public double physCritDamage = 2;
		public double magicCritDamage = 1.5;
		public double physVampirismPercent = 0.01;
		public double magicVampirismPercent = 0.01;

		/// <summary>
		/// Battle stats each point of a primary stat gives, and the extra each point of the hero's
		/// main stat gives.
		/// </summary>
		public Stats statsPerAgility = new Stats();
		public Stats statsPerStrength = new Stats();
		public Stats statsPerIntelligence = new Stats();
		public Stats statsPerMainStat = new Stats();

		/// <summary>
		/// Heroes the wave generator places at game start; empty lineups leave placement to the
		/// other handlers.
		/// </summary>
		public LineupSettings Waves = new LineupSettings();

		/// <summary>
		/// Highest hero level at a team level, from the team upgrade table; levels past the table
		/// use its last entry.
		/// </summary>
		public int maxHeroLevel(int teamLevel)
		{
			var table = B.gameSettings.teamUpgradeSettings.maxHeroLevelByTeamLevel;
			return table[Mathf.Clamp(teamLevel - 1, 0, table.Length - 1)];
		}

		public int GetSkillUpgradePrice(int skillIndex, int skillLevel)
		{
			return skillUpgradePrice[Mathf.Clamp(skillIndex, 0, skillUpgradePrice.Length - 1)].GetInt(skillLevel, maxSkillLevel);
		}

		/// <summary>
		/// Damage multiplier from the defender's armor (after penetration) and both levels.
		/// </summary>
		[Serializable]
		public class ArmorFormula : MathExpressionSerialized<ArmorFormula>
		{
			[MathExpressionEvaluator]
			public double Get(double armor, int targetLevel, int performerLevel)
			{
				return EvaluateMathExpression(armor, targetLevel, performerLevel);
			}
		}

		[Serializable]
		public class LineupSettings
		{
			public Lineup main = new Lineup();
			public Lineup enemy = new Lineup();
		}

		[Serializable]
		public class Lineup
		{
			public LineupCard[] lineupCards = new LineupCard[0];
		}

		[Serializable]
		public class LineupCard
		{
			public CardId instanceId;
			public bool isReserve;
			public bool isBoss;
		}
	}
}
