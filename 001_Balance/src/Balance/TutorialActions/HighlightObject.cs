/*
 * Defines a tutorial step that points at any GameObject and waits for a tap. The player locates
 * the target, spawns the input blocker, can add an arrow pointer placed relative to the target and
 * a speaking character, and disables the Android back button. The step finishes when the blocker's
 * own Button is clicked, not the target, and then every spawned object is removed and the back
 * button is enabled again.
 */
using System.Collections;
using FullInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Highlight/GameObject")]
    public class HighlightObject : TutorialAction
    {
        public Speech speech;
        public GameObjectLocator target;
        public bool doNotShowPointer;

        /// <summary>
        /// Hidden in the inspector when no pointer is shown, because only the arrow uses it.
        /// </summary>
        [InspectorHideIf("doNotShowPointer")]
        public Vector2 pointerOffset;

        [InspectorHideIf("doNotShowPointer")]
        public float pointerAngle = 0f;
    }

    public class HighlightObjectPlayer : TutorialActionPlayer<HighlightObject>
    {
        public override IEnumerator PlayAction(HighlightObject action)
        {
            // The pattern test is false for a null target, so a missing locator makes the step do
            // nothing.
            if (action.target is GameObjectLocator)
            {
                var gameObject = (GameObjectLocator) action.target;

                // If nothing is found the step ends before any blocker or pointer exists, so there
                // is nothing to clean up.
                var locatedGameObject = gameObject.Locate(true);
                if (!locatedGameObject)
                {
                    yield break;
                }

                var blocker = Scene.Instantiate(B.resources.tutorials.inputBlocker.asset);

                GameObject pointer = null;
                if (!action.doNotShowPointer)
                {
                    pointer = Scene.Instantiate(B.resources.tutorials.arrowPrefab.asset);

                    var graphics = pointer.GetComponentsInChildren<MaskableGraphic>();
                    foreach (var graphic in graphics)
                    {
                        graphic.maskable = false;
                    }

                    // The pointer is placed under the target first so the offset and angle are
                    // local to it. It is then moved under the blocker with its world position
                    // kept.
                    pointer.SetParent(locatedGameObject);
                    pointer.GetComponent<RectTransform>().localPosition =
                        new Vector3(action.pointerOffset.x, action.pointerOffset.y);

                    pointer.GetComponent<RectTransform>().Rotate(0f, 0f, action.pointerAngle);

                    // Layout is forced so the target's position is final before the reparent.
                    Canvas.ForceUpdateCanvases();

                    pointer.transform.SetParent(blocker.transform, true);
                }

                // The first Button anywhere in the blocker's hierarchy decides when the step ends.
                var blockerButton = blocker.GetComponentInChildren<Button>();

                var clicked = false;
                UnityAction onClickAction = () => { clicked = true; };
                ((UnityEvent) blockerButton.onClick).AddListener(onClickAction);

                SingletonComponent<AndroidBackButtonManager>.Instance.DisableBackButton();

                PersonageSayControl speechObj = null;
                if (action.speech != null && action.speech.hero)
                {
                    speechObj = Scene.Instantiate(B.resources.tutorials.personageSayControlPrefab.asset);
                    speechObj.Init(action.speech);
                }

                // There is no timeout: the coroutine stays here until that button is clicked.
                while (!clicked)
                {
                    yield return null;
                }

                if (speechObj)
                {
                    speechObj.Hide();
                }

                SingletonComponent<AndroidBackButtonManager>.Instance.EnableBackButton();

                ((UnityEvent) blockerButton.onClick).RemoveListener(onClickAction);

                if (!action.doNotShowPointer)
                {
                    Object.Destroy(pointer);
                }

                Object.Destroy(blocker);
            }
        }
    }
}
