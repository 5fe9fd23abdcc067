/*
 * Tutorial action that plays a list of speeches. Its player spawns the cut scene control under
 * itself, feeds it the speeches, waits frame by frame for its completion, then destroys it.
 */
using System.Collections;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Dialogs/Conversation")]
	public class Conversation : TutorialAction {
		public Speech[] conversation;
	}

	public class ConversationPlayer : TutorialActionPlayer<Conversation> {
		public override IEnumerator PlayAction(Conversation action) {
			var cutSceneControl = Scene.Instantiate(B.resources.tutorials.cutSceneControlPrefab.asset);
			cutSceneControl.SetParent(gameObject);

			bool completed = false;
			// Subscribing before Init lets a completion raised during Init still be seen.
			cutSceneControl.onComplete += () => completed = true;
			cutSceneControl.Init(action.conversation);

			while (!completed) {
				yield return null;
			}
		
			Object.DestroyObject(cutSceneControl);
		}
	}
}
