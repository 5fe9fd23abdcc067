/*
 * Sets the skill context's waitIgnoreTimeScale flag from ignoreTimeScale and yields no events.
 * ProjectileSkillAction copies that flag into each projectile it launches.
 */
namespace Balance.SkillActions {

	[System.Serializable, FullInspector.InspectorDropdownName ("Set ignore timescale in context")]
	public class SetIgnoreTimescaleInContextAction : SkillAction {

		public bool ignoreTimeScale;

		protected override bool canGetTargetFromPrevAction {
			get { return false; }
		}

		protected override bool hasFilters {
			get { return false; }
		}

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {
			context.waitIgnoreTimeScale = ignoreTimeScale;
			yield break;
		}
	}
}
