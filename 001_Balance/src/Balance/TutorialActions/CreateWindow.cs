/*
 * Tutorial action that opens a window from a prefab, optionally under the tutorial player, and can
 * wait until that window closes. UI input stays disabled from creation until the window reports
 * IsStarted, with at least one frame passing first.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Create Window/Prefab")]
	public class CreateWindow : TutorialAction {
		public AssetRef<Control> windowPrefab;

		public bool waitForClose;

		public bool reparentToTutorialPlayer;
	}

	public class CreateWindowPlayer : TutorialActionPlayer<CreateWindow> {
		public override IEnumerator PlayAction(CreateWindow action) {
			var window = Scene.Instantiate(action.windowPrefab.asset);
			window.gameObject.SetActive(true);

			if (action.reparentToTutorialPlayer) {
				window.gameObject.SetParent(gameObject);
			}

			UIDisableInput.Instance.DisableInput();

			yield return null;

			while (!window.IsStarted) {
				yield return null;
			}

			UIDisableInput.Instance.EnableInput();

			// Without waitForClose the action ends as soon as the window has started.
			if (!action.waitForClose) {
				yield break;
			}

			bool closed = false;
			window.onClose += () => closed = true;
			while (!closed) {
				yield return null;
			}
		}
	}
}
