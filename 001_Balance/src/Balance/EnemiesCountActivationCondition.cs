/*
 * Decides whether a skill may activate by counting the card's attackable rivals, optionally only
 * those on the battlefield, and comparing that number with a configured threshold. The skill,
 * target and trigger event arguments are not consulted.
 */
using System.Collections.Generic;

namespace Balance
{
	public class EnemiesCountActivationCondition : SkillActivationCondition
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
			List<BattleCard> list = BattleCardsExtensions.Attackable(SimContext.GetRivals(card));
			if (onBattleField)
			{
				list.RemoveAll((BattleCard x) => !x.OnBattlefield);
			}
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
				// An out-of-range compareMode value blocks activation.
				return false;
			}
		}
	}
}
