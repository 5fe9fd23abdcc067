/*
 * Tutorial action that leads the player back to the "mainMenu" scene. Unless that scene is already
 * active, it highlights the back button through a nested HighlightAction. It then waits each frame
 * until the active scene name matches.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Go To/Main Menu")]
	public class GoToMainMenuAction : TutorialAction {
	}

	public class GoToMainMenuActionPlayer : TutorialActionPlayer<GoToMainMenuAction> {
		private const string mainMenuSceneName = "mainMenu";

		public override IEnumerator PlayAction(GoToMainMenuAction action) {
			if (Scene.ActiveSceneName == mainMenuSceneName) {
				yield break;
			}
			
			var highlightButtonBack = new HighlightAction {
				target = new SceneUIButtonLocator {
					gameObjectLocator = new GameObjectByPathLocator {
						path = "GamePanel/left_map/Button_back"
					}
				},
				pointerAngle = 180
			};
			
			// The highlight sub-action runs to its end before the scene wait starts.
			yield return subActionPlayer.Play(highlightButtonBack);

			while (Scene.ActiveSceneName != mainMenuSceneName) {
				yield return null;
			}
		}
	}
}
