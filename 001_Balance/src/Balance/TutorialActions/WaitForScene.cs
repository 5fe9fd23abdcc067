/*
 * Finishes once the active scene name exactly equals sceneName. The comparison is case-sensitive
 * and is checked once per frame, with no timeout.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Wait/Scene")]
    public class WaitForScene : TutorialAction
    {
        public string sceneName;
    }

    public class WaitForScenePlayer : TutorialActionPlayer<WaitForScene>
    {
        public override IEnumerator PlayAction(WaitForScene action)
        {
            while (Scene.ActiveSceneName != action.sceneName)
            {
                yield return null;
            }
        }
    }
}
