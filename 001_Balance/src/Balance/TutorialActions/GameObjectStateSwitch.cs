/*
 * Tutorial action that calls SetActive on a located game object; if the locator returns nothing,
 * the action has no effect.
 */
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	[InspectorDropdownName("GameObject/Switch GameObject State")]
	public class GameObjectStateSwitch : TutorialAction {
		public GameObjectLocator gameObjectLocator;
		public bool enabled;

		public void Switch() {
			var gameObject = gameObjectLocator.Locate(true);
			if (!gameObject) {
				return;
			}
			
			gameObject.SetActive(enabled);
		}
	}
	
	public class GameObjectStateSwitchPlayer : TutorialActionSimplePlayer<GameObjectStateSwitch> {
		public override void PlayAction(GameObjectStateSwitch action) {
			action.Switch();
		}
	}
}
