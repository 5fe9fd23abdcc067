/*
 * Tutorial coroutine that puts an arrow on a skill button whose "Activated" child is showing, for
 * as long as the same tutorial wave runs and enemies remain. It collects the SkillButtons under
 * the fight panel once, then each frame counts the activated ones and moves the arrow only when
 * that count changes. A single arrow instance is created on first need and reparented between
 * buttons. It is destroyed when no button is active, after the optional timeout, or when the loop
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	public class ActiveSkillTipPlayer : TutorialActionPlayer<ActiveSkillTip> {
		public override IEnumerator PlayAction(ActiveSkillTip action) {
			var skillButtons = LocateSkillButtons();

			GameObject arrow = null;
			SkillButton currentActiveSkillButton = null;
			int currentActiveSkillButtonsCount = 0;
			float showTime = 0;

			var wave = R.battleController.TutorialBattleField.currentWave;
			var simContext = R.battleController.TutorialBattleField.battleSimContext;
			// The loop ends when the battle stops, the wave differs from the one read at start,
			// the simulation completes, or no living enemy card is left.
			while (R.battleController.IsBattleInProgress && wave == R.battleController.TutorialBattleField.currentWave &&
			       !simContext.IsBattleCompleted && simContext.enemyCards.Alive().Count > 0) {
				var activeSkillButtons = skillButtons.FindAll(sb => sb && sb.transform.FindChild("Activated").gameObject.activeInHierarchy);

				// With an unchanged count the arrow stays put, even if a different set of buttons
				// is now active; it is removed only once disappearIfInactiveAfterTime seconds have
				// passed since it was last placed, and 0 turns that off.
				if (activeSkillButtons.Count == currentActiveSkillButtonsCount) {
					if (action.disappearIfInactiveAfterTime != 0 && arrow && (Time.time - showTime) >= action.disappearIfInactiveAfterTime) {
						Object.Destroy(arrow);
					}
					yield return null;
					continue;
				}
				currentActiveSkillButtonsCount = activeSkillButtons.Count;

				if (currentActiveSkillButtonsCount == 0) {
					currentActiveSkillButton = null;
					if (arrow) {
						Object.Destroy(arrow);
					}
					yield return null;
					continue;
				}

				// Dropping the button that already holds the arrow forces a move to another one.
				// For example, when the count goes from 1 to 2, the old button is removed and the
				// other one is chosen; if only the old button is active, the arrow stays.
				activeSkillButtons.Remove(currentActiveSkillButton);
				if (activeSkillButtons.Count == 0) {
					yield return null;
					continue;
				}
				currentActiveSkillButton = activeSkillButtons.RandomChoice();

				if (!arrow) {
					arrow = Scene.Instantiate(B.resources.tutorials.arrowPrefab.asset);
				}
				arrow.transform.SetParent(currentActiveSkillButton.transform, false);

				showTime = Time.time;

				yield return null;
			}

			if (arrow) {
				Object.Destroy(arrow);
			}
		}

		private List<SkillButton> LocateSkillButtons() {
			const string battleScenePath = "Scene-battle/";
			const string gamePanelPath = "GamePanel/";
			const string fightPanelPath = "FightPanel";
			var gamePanelObject = GameObject.Find(battleScenePath + "Canvas/BattleFieldUI/" + gamePanelPath + fightPanelPath);
			if (!gamePanelObject) {
				LogModule<LogModuleConfigs.Tutorial>.e("Fight panel not found while looking for skill button. Fight panel path: {0}", battleScenePath + "Canvas/BattleFieldUI/" + gamePanelPath + fightPanelPath);
				return null;
			}

			var skillButtons = new List<SkillButton>();
			// Passing true includes SkillButtons on inactive objects.
			gamePanelObject.GetComponentsInChildren(true, skillButtons);
			
			return skillButtons;
		}
	}
}
