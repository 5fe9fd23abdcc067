/*
 * Finds a scene object through gameObjectLocator and pairs it with that object's Button component.
 */
using FullInspector;
using UnityEngine.UI;

namespace Balance.TutorialActions {
	/// <summary>
	/// The button on an object of the scene.
	/// </summary>
	[InspectorDropdownName("Scene button")]
	public class SceneUIButtonLocator : UIButtonLocator {
		public GameObjectLocator gameObjectLocator;

		public override LocatedUIButton Locate() {
			var gameObject = gameObjectLocator.Locate();
			if (gameObject == null) {
				return null;
			}
			// button is null when the object has no Button component.
			return new LocatedUIButton {
				gameObject = gameObject,
				button = gameObject.GetComponent<Button>()
			};
		}
	}
}
