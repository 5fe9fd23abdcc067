/*
 * Base for tutorial locators that find a UI button and return it, with its game object, as a
 * LocatedUIButton.
 */
using UnityEngine.UI;

namespace Balance.TutorialActions {
	using Object = UnityEngine.Object;
	using GameObject = UnityEngine.GameObject;

	public abstract class UIButtonLocator : IHighlightActionObjectLocator {
		protected class Log : LogModule<LogModuleConfigs.Tutorial> {
		}

		public class LocatedUIButton {
			public GameObject gameObject;
			public Button button;

			/// <summary>
			/// The conversion is true only for a non-null result whose button and game object are
			/// both live Unity objects, so callers can test the result directly in an if.
			/// </summary>
			public static implicit operator bool(LocatedUIButton b) {
				return b != null && b.button && b.gameObject;
			}
		}

		public abstract LocatedUIButton Locate();
	}
}
