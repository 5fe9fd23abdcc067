/*
 * Battle screen button locator that returns the skill button belonging to cardId. It finds the
 * fight panel by its full scene path, scans the SkillButtons beneath it and wraps the first match.
 * A missing panel or button logs an error and yields null.
 */
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	[InspectorDropdownName("[Battle] Skill button")]
	public class SkillButtonLocator : UIButtonLocator {
		public CardId cardId;

		public override LocatedUIButton Locate() {
			const string battleScenePath = "Scene-battle/";
			const string gamePanelPath = "GamePanel/";
			const string fightPanelPath = "FightPanel";
			var gamePanelObject = GameObject.Find(battleScenePath + "Canvas/BattleFieldUI/" + gamePanelPath + fightPanelPath);
			if (!gamePanelObject) {
				Log.e("Fight panel not found while looking for skill button. Fight panel path: {0}", battleScenePath + "Canvas/BattleFieldUI/" + gamePanelPath + fightPanelPath);
				return null;
			}

			// Without an includeInactive argument, only components on active objects are returned,
			// unlike the scan in ActiveSkillTipPlayer.
			var skillButtons = gamePanelObject.GetComponentsInChildren<SkillButton>();
			foreach (var skillButton in skillButtons) {
				if (skillButton.cardId == cardId) {
					var result = new LocatedUIButton {
						gameObject = skillButton.gameObject,
						button = skillButton.button
					};
					return result;
				}
			}

			Log.e("SkillButton with cardId {0} not found", cardId);
			return null;
		}
	}
}
