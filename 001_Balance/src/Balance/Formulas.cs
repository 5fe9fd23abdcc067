using System;
using NetworkProtocol.Cards;
using Balance.SkillActions;

namespace Balance
{
	/// <summary>
	/// A value growing with a level, e.g. a skill parameter or the energy cap by team level.
	/// </summary>
	[Serializable]
	public class ValueByLevelFormula : MathExpressionSerialized<ValueByLevelFormula>
	{
		[MathExpressionEvaluator]
		public double Get(int level, int maxLevel)
		{
			return EvaluateMathExpression(level, maxLevel);
		}

		public int GetInt(int level, int maxLevel)
		{
			return (int)Math.Round(Get(level, maxLevel), MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// The value shown in a skill description; without a skill, the value at level 1.
		/// </summary>
		public double GetDescriptionValue(SkillInstance skill)
		{
			return skill == null ? Get(1, B.cardSettings.maxSkillLevel) : Get(skill.Level, skill.MaxLevel);
		}
	}

	/// <summary>
	/// A value of one parameter, named "param".
	/// </summary>
	[Serializable]
	public class ValueByParamFormula : MathExpressionSerialized<ValueByParamFormula>
	{
		[MathExpressionEvaluator]
		public double Get(double param)
		{
			return EvaluateMathExpression(param);
		}
	}

	/// <summary>
	/// Experience needed to fill a level.
	/// </summary>
	[Serializable]
	public class ExperienceFormula : MathExpressionSerialized<ExperienceFormula>
	{
		[MathExpressionEvaluator]
		public int GetExperience(int level)
		{
			return (int)EvaluateMathExpression(level);
		}
	}

	/// <summary>
	/// Card experience for a campaign level; stage and level are 1-based.
	/// </summary>
	[Serializable]
	public class ExpByStageLevelFormula : MathExpressionSerialized<ExpByStageLevelFormula>
	{
		[MathExpressionEvaluator]
		public int GetValue(int stage, int level)
		{
			return (int)EvaluateMathExpression(stage, level);
		}
	}

	/// <summary>
	/// Crusade coins for beating a rival, by the player's level and the rival's index.
	/// </summary>
	[Serializable]
	public class CoinsByStageAndLevelFormula : MathExpressionSerialized<CoinsByStageAndLevelFormula>
	{
		[MathExpressionEvaluator]
		public int Get(int playerLevel, int rivalIndex)
		{
			return (int)EvaluateMathExpression(playerLevel, rivalIndex);
		}
	}

	/// <summary>
	/// Area damage by distance from the centre and skill level.
	/// </summary>
	[Serializable]
	public class AoeDamageByRangeAndLevelFormula : MathExpressionSerialized<AoeDamageByRangeAndLevelFormula>
	{
	}

	/// <summary>
	/// Chance of a skill action to work, by the skill's level against the target's level.
	/// </summary>
	[Serializable]
	public class SkillLevelVsOponentLevel : MathExpressionSerialized<SkillLevelVsOponentLevel>
	{
		public double GetValue(SkillActionContext c)
		{
			return Get(c.skillInstance.Level, c.targetCard.cardInstance.Level);
		}

		[MathExpressionEvaluator]
		private double Get(int skillLevel, int opponentLevel)
		{
			return EvaluateMathExpression(skillLevel, opponentLevel);
		}
	}

	/// <summary>
	/// A skill value from the skill level and the stats of the performer (names starting with p)
	/// and the target (names starting with t): hp, max hp, collected mana, armor, magic resist,
	/// physical and magic damage, agility, strength and intelligence.
	/// </summary>
	[Serializable]
	public class ValueByCardStats : MathExpressionSerialized<ValueByCardStats>
	{
		[MathExpressionEvaluator]
		public double Get(int level, int maxLevel,
			double pHp, double pMaxHp, double pMana, double pPhysArmor, double pMagicResist, double pPhysDamage, double pMagicDamage,
			double pAgility, double pStrength, double pIntelligence,
			double tHp, double tMaxHp, double tMana, double tPhysArmor, double tMagicResist, double tPhysDamage, double tMagicDamage,
			double tAgility, double tStrength, double tIntelligence)
		{
			return EvaluateMathExpression(level, maxLevel,
				pHp, pMaxHp, pMana, pPhysArmor, pMagicResist, pPhysDamage, pMagicDamage, pAgility, pStrength, pIntelligence,
				tHp, tMaxHp, tMana, tPhysArmor, tMagicResist, tPhysDamage, tMagicDamage, tAgility, tStrength, tIntelligence);
		}

		/// <summary>
		/// The value shown in a skill description: the card's stats, with no mana, against a
		/// target like itself. Without a skill the level is 1; without a card the stats are zero.
		/// </summary>
		public double GetDescriptionValue(SkillInstance skill, CardInstance card)
		{
			var s = card == null ? new Stats() : card.stats;
			return Get(skill == null ? 1 : skill.Level, skill == null ? B.cardSettings.maxSkillLevel : skill.MaxLevel,
				s.maxHp, s.maxHp, 0, s.physArmor, s.magicResist, s.physDamage, s.magicDamage, s.primary.agility, s.primary.strength, s.primary.intelligence,
				s.maxHp, s.maxHp, 0, s.physArmor, s.magicResist, s.physDamage, s.magicDamage, s.primary.agility, s.primary.strength, s.primary.intelligence);
		}
	}
}
