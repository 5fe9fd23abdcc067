using FullInspector;

namespace Balance.TutorialActions {
	/// <summary>
	/// Points at the active skill buttons during the current wave (see ActiveSkillTipPlayer).
	/// </summary>
	[InspectorDropdownName("Battle/Active Skill Tip")]
	public class ActiveSkillTip : TutorialAction {
		/// <summary>
		/// Seconds after which an unused pointer goes; zero keeps it.
		/// </summary>
		public float disappearIfInactiveAfterTime;
	}
}
