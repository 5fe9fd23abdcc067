/*
 * Tutorial actions that enable or disable one Behaviour component on a located game object. The
 * non-generic base gives BehaviourStateSwitchPlayer a single type to play. Each concrete subclass
 * only fixes the component type and its inspector menu name.
 */
using FullInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Balance.TutorialActions {
	public abstract class BehaviourStateSwitch : TutorialAction {
		public abstract void Switch();
	}
	
	public abstract class BehaviourStateSwitch<T> : BehaviourStateSwitch where T : Behaviour {
		public GameObjectLocator gameObjectLocator;
		public bool enabled;

		public override void Switch() {
			var go = gameObjectLocator.Locate();
			// If the locator finds nothing, the action has no effect; a missing component only
			// logs a warning.
			if (!go) {
				return;
			}

			var component = go.GetComponent<T>();
			if (!component) {
				LogModule<LogModuleConfigs.Global>.w("Component {0} not found in game object: {1}", typeof (T).FullName, go.name);
				return;
			}
			component.enabled = enabled;
		}
	}

	[InspectorDropdownName("GameObject/Switch ScrollRect State")]
	public class ScrollRectStateSwitch : BehaviourStateSwitch<ScrollRect> {
	}

	[InspectorDropdownName("GameObject/Switch LayoutGroup State")]
	public class LayoutGroupStateSwitch : BehaviourStateSwitch<LayoutGroup> {
	}

	[InspectorDropdownName("GameObject/Switch ContentSizeFitter State")]
	public class ContentSizeFitterSwitch : BehaviourStateSwitch<ContentSizeFitter> {
	}
	
	public class BehaviourStateSwitchPlayer : TutorialActionSimplePlayer<BehaviourStateSwitch> {
		public override void PlayAction(BehaviourStateSwitch action) {
			action.Switch();
		}
	}
}
