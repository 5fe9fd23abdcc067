/*
 * Unloads the current scene through the LoadingManager singleton and then starts the menu music,
 * both at once in the same call.
 */
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Scene/Unload Current")]
    public class UnloadCurrentScene : TutorialAction
    {
    }

    public class UnloadCurrentScenePlayer : TutorialActionSimplePlayer<UnloadCurrentScene>
    {
        public override void PlayAction(UnloadCurrentScene action)
        {
			SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene();
			SingletonComponent<GameAudio>.Instance.PlayMenuMusic();
        }
    }
}
