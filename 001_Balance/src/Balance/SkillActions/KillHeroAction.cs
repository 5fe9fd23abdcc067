/*
 * Kills every target outright: hp is set to 0 before that target's skill-type DeathEvent is
 * emitted, so no damage event is involved.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.SkillActions
{
	
	[System.Serializable]
	[InspectorDropdownName("Kill hero")]
	public class KillHeroAction : SkillAction
	{
		
		protected override bool hasProbabilility {
			get { return false; }
		}

		#region implemented abstract members of SkillAction
		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			foreach (BattleCard targetCard in context.targets) {
				targetCard.stats.hp = 0; // Kill immediately;
				yield return new DeathEvent {
					performerCardId = context.performerCardId,
					targetCardId = targetCard.id,
					damageType = DamageType.Skill
				};
			}
		}
		#endregion

	}
}
