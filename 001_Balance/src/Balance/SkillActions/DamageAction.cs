/*
 * Deals configured damage by emitting one DamageEvent per target with the performer as source and
 * the action's damage type. Each of the physical and magic parts is evaluated from the context and
 * truncated to int, or is 0 when its value source is unset.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.SkillActions
{

	[System.Serializable]
	[InspectorDropdownName("Damage")]
	public class DamageAction : SkillAction
	{

		public DamageType type = DamageType.Skill;
		public ISkillContextValue physical;
		public ISkillContextValue magic;

		protected override bool hasProbabilility {
			get { return true; }
		}

		#region implemented abstract members of SkillAction
		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			foreach (BattleCard targetCard in context.targets) {
				yield return new DamageEvent {
					performerCardId = context.performerCardId,
					targetCardId = targetCard.id,
					type = this.type,
					phys = physical != null ? (int)physical.GetValue (context) : 0,
					magic = magic != null ? (int)magic.GetValue (context) : 0
				};
			}
		}
		#endregion

	}
}
