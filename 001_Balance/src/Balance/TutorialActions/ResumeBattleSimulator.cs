/*
 * Battle tutorial action that resumes the tutorial battle field's simulator, doing nothing when no
 * tutorial battle field exists.
 */
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Battle/Resume Simulator")]
	public class ResumeBattleSimulator : RepeatableTutorialAction {
	}

	public class ResumeBattleSimulatorPlayer : TutorialActionSimplePlayer<ResumeBattleSimulator> {
		public override void PlayAction(ResumeBattleSimulator action) {
			if (R.battleController.TutorialBattleField != null) {
				R.battleController.TutorialBattleField.ResumeSimulator();
			}
		}
	}
}
