/*
 * Allows a skill to activate based on how many attackable rivals of the card have a manual skill,
 * optionally limited to those on the battlefield, compared against the count threshold.
 */
using System.Collections.Generic;

namespace Balance
{
	public class EnemiesCountWithManualSkillCondition : SkillActivationCondition
	{
		public enum CompareMode
		{
			Less,
			LessOrEquals,
			MoreOrEquals,
			More
		}

		public int count = 1;

		public CompareMode compareMode;

		public bool onBattleField;

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			List<BattleCard> list = BattleCardsExtensions.Attackable(SimContext.GetRivals(card)).FindAll((BattleCard x) => x.manualSkill != null);
			if (onBattleField)
			{
				list.RemoveAll((BattleCard x) => !x.OnBattlefield);
			}
			// With count set to 1 and More, two matching rivals give 2 > 1, so activation is
			// allowed.
			int count = list.Count;
			switch (compareMode)
			{
			case CompareMode.Less:
				return count < this.count;
			case CompareMode.LessOrEquals:
				return count <= this.count;
			case CompareMode.MoreOrEquals:
				return count >= this.count;
			case CompareMode.More:
				return count > this.count;
			default:
				return false;
			}
		}
	}
}
