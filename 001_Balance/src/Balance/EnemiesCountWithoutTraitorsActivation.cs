/*
 * Allows a skill to activate based on how many attackable rivals of the card are not traitors,
 * optionally limited to those on the battlefield, compared against the count threshold.
 */
using System.Collections.Generic;

namespace Balance
{
	public class EnemiesCountWithoutTraitorsActivation : SkillActivationCondition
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
			List<BattleCard> list = BattleCardsExtensions.Attackable(SimContext.GetRivals(card)).FindAll((BattleCard x) => !x.IsTraitor);
			if (onBattleField)
			{
				list.RemoveAll((BattleCard x) => !x.OnBattlefield);
			}
			int count = list.Count;
			switch (compareMode)
			{
			// With the default count of 1, Less allows activation only when no non-traitor rival
			// remains.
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
