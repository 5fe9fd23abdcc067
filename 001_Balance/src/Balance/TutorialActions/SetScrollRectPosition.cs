/*
 * Sets the scroll position of the first ScrollRect found on or under an object found by name or
 * path. It logs and does nothing when the object or the ScrollRect is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using Log = LogModule<LogModuleConfigs.Tutorial>;

namespace Balance.TutorialActions
{
    [FullInspector.InspectorDropdownName("GameObject/Set ScrollRect Position")]
    public class SetScrollRectPosition : TutorialAction
    {
        public string gameObjectPath;
        public Vector2 position;
    }

    public class SetScrollRectPositionPlayer : TutorialActionSimplePlayer<SetScrollRectPosition>
    {
        public override void PlayAction(SetScrollRectPosition action)
        {
            // GameObject.Find only sees active objects, so an inactive target is reported as not
            // found.
            var obj = GameObject.Find(action.gameObjectPath);
            if (!obj)
            {
                Log.e("Game object not found while looking for ScrollRect. Path: {0}", action.gameObjectPath);
                return;
            }

            var scrollRect = obj.GetComponentInChildren<ScrollRect>();
            if (!scrollRect)
            {
                Log.e("ScrollRect not found in Game object at path: {0}", action.gameObjectPath);
                return;
            }

            // Both axes run from 0 to 1, and in Unity's ScrollRect (0, 0) is the bottom-left end
            // of the content.
            scrollRect.normalizedPosition = action.position;
        }
    }
}
