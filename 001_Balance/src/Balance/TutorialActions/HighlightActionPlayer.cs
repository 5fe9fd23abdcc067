/*
 * Forces the player to press one UI button. The player finds the button through the action's
 * UIButtonLocator and spawns an input blocker whose TouchableFilter is pointed at that button. It
 * can add a highlight hole, an arrow or glow pointer and a speaking character. It then waits frame
 * by frame until the button's onClick fires. While waiting it turns off the Android back button
 * and any parent ScrollRect, and it raycasts at the button now and then to give up if other UI
 * covers it. Afterwards it undoes these changes and can play extra sub-actions.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FullInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Log = LogModule<LogModuleConfigs.Tutorial>;

namespace Balance.TutorialActions
{
    public class HighlightActionPlayer : TutorialActionPlayer<HighlightAction>
    {
        public override IEnumerator PlayAction(HighlightAction action)
        {
            // A target that is null or not a UIButtonLocator makes the coroutine end at once
            // without doing anything.
            var locator = action.target as UIButtonLocator;
            if (locator != null)
            {
                var located = locator.Locate();
                if (located)
                {
                    // A non-interactable Button never invokes onClick, so the step would wait
                    // forever. Instead it logs the problem and ends before anything is spawned.
                    if (!located.button.interactable)
                    {
                        Log.e("Located button is not interactible, skipping action: {0}", located.button.name);
                        yield break;
                    }

                    var blocker = Scene.Instantiate(B.resources.tutorials.inputBlocker.asset);

                    var blockerComp = blocker.GetComponentInChildren<TouchableFilter>();
                    // The filter is given the button's RectTransform as the area the blocker
                    // treats specially.
                    blockerComp.filterTransform = located.gameObject.transform as RectTransform;

                    var blockerCanvas = blocker.GetComponent<Canvas>();

                    if (action.showHighlightBack)
                    {
                        var highlightControl = blocker.GetComponent<TutorialHighlightController>();
                        highlightControl.SetHighlightedObject(located.button);

                        // With manualParameters, the hole's position and size come from the action
                        // instead of whatever SetHighlightedObject set up.
                        if (action.manualParameters)
                        {
                            highlightControl.Move(action.holeOffset);
                            highlightControl.SetSize(action.holeSize);
                        }
                    }

                    GameObject pointer = null;
                    if (!action.doNotShowPointer)
                    {
                        switch (action.pointerType)
                        {
                            case HighlightAction.PointerType.Arrow:
                            // Default shares the Arrow branch, so any unrecognised pointer type
                            // gets the arrow prefab.
                            default:
                                pointer = Scene.Instantiate(B.resources.tutorials.arrowPrefab.asset);

                                // Masking is turned off on every graphic so a pointer placed under
                                // a masked parent, such as a scroll view, is not clipped.
                                var graphics = pointer.GetComponentsInChildren<MaskableGraphic>();
                                for (var j = 0; j < graphics.Length; j++)
                                {
                                    var graphic = graphics[j];
                                    graphic.maskable = false;
                                }

                                pointer.SetParent(located.button);
                                break;
                            case HighlightAction.PointerType.Glow:
                                pointer = Scene.Instantiate(B.resources.tutorials.glowPrefab.asset);

                                var graphics2 = pointer.GetComponentsInChildren<MaskableGraphic>();
                                for (var j = 0; j < graphics2.Length; j++)
                                {
                                    var graphic = graphics2[j];
                                    graphic.maskable = false;
                                }

                                pointer.SetParent(located.button);

                                var canvas_to_parent = located.button.targetGraphic.canvas;
                                break;
                        }
                        

                        pointer.GetComponent<RectTransform>().localPosition = new Vector3(action.pointerOffset.x, action.pointerOffset.y);
                        // Scale is multiplied, not set: pointerScale 2 doubles the prefab's own
                        // scale.
                        pointer.GetComponent<RectTransform>().localScale *= action.pointerScale;
                        pointer.GetComponent<RectTransform>().Rotate(0, 0, action.pointerAngle);

                        // Canvas layout is forced now so the button's final position is known
                        // before the pointer is reparented with world position kept.
                        Canvas.ForceUpdateCanvases();

                        pointer.transform.SetParent(blocker.transform, true);

                        pointer.UpdateSortingLayer("UI");
                        // Drawn one step above the blocker canvas. For example, a blocker at
                        // sorting order 100 puts the pointer at 101.
                        pointer.UpdateSortingOrder(blockerCanvas.sortingOrder + 1);
                    }

                    var changeButtonActions = action.customActions != null && action.customActions.Length > 0;

                    // all events are cleared to disallow other actions that should not be performed in tutorial
                    if (changeButtonActions)
                    {
                        // Listeners set up in the inspector are switched off so the button does
                        // none of its usual work during the tutorial. The runtime listener added
                        // below still fires, because it is not a persistent listener.
                        for (var i = 0; i < located.button.onClick.GetPersistentEventCount(); i++)
                        {
                            located.button.onClick.SetPersistentListenerState(i, UnityEventCallState.Off);
                        }
                    }

                    var clicked = false;
                    // The lambda captures the local flag, and the wait loop below polls it each
                    // frame.
                    UnityAction onClickAction = () => { clicked = true; };
                    ((UnityEvent) located.button.onClick).AddListener(onClickAction);

                    SingletonComponent<AndroidBackButtonManager>.Instance.DisableBackButton();

                    var scrollRect = located.gameObject.GetComponentInParent<ScrollRect>();

                    if (scrollRect)
                    {
                        scrollRect.enabled = false;
                    }

                    PersonageSayControl speechObj = null;
                    if (action.speech != null && action.speech.hero)
                    {
                        speechObj = Scene.Instantiate(B.resources.tutorials.personageSayControlPrefab.asset);
                        speechObj.Init(action.speech);
                    }

                    var raycastChecker = new PointerEventData(EventSystem.current);
                    raycastChecker.pointerId = -1;
                    var raycastResults = new List<RaycastResult>();
                    // The countdown uses unscaled time, so the cover check runs every
                    // waitBeforeRacastCheckTime real seconds even while timeScale is zero.
                    var rayCastCheckTime = B.resources.tutorials.waitBeforeRacastCheckTime;
                    var hardInput = true;

                    // The loop ends on a click, when the located button is destroyed, or when the
                    // cover check finds something on top of it.
                    while (!clicked && located && hardInput)
                    {
                        rayCastCheckTime -= Time.unscaledDeltaTime;
                        if (rayCastCheckTime <= 0)
                        {
                            rayCastCheckTime = B.resources.tutorials.waitBeforeRacastCheckTime;

                            raycastChecker.Reset();
                            raycastResults.Clear();
                            // The button's world position is turned into a screen point through
                            // Camera.main, and all raycasters are hit-tested there.
                            raycastChecker.position =
                                Camera.main.WorldToScreenPoint(located.button.transform.position);
                            EventSystem.current.RaycastAll(raycastChecker, raycastResults);

                            // RaycastAll sorts hits front to back, so the walk stops at the button
                            // itself. For example, [label, button] passes if the label is the
                            // button's child, while [popup, button] ends the wait because popup is
                            // not.
                            foreach (var result in raycastResults)
                            {
                                if (result.gameObject == located.button.gameObject)
                                {
                                    break;
                                }

                                if (!result.gameObject.transform.IsChildOf(located.button.transform))
                                {
                                    Log.e("Found input blocker {0}, skipping tutorial", result.gameObject.name);
                                    hardInput = false;
                                    break;
                                }
                            }
                        }

                        yield return null;
                    }

                    // This cleanup runs after all three ways the loop can end, including when a
                    // blocker made it give up.
                    if (speechObj)
                    {
                        speechObj.Hide();
                    }

                    if (scrollRect)
                    {
                        scrollRect.enabled = true;
                    }

                    SingletonComponent<AndroidBackButtonManager>.Instance.EnableBackButton();

                    // The button may have been destroyed while waiting, so the listener is only
                    // removed from a live button.
                    if (located)
                    {
                        located.button.onClick.RemoveListener(onClickAction);
                    }

                    if (!action.doNotShowPointer)
                    {
                        Object.Destroy(pointer);
                    }

                    // Destroying the blocker also ends its TouchableFilter and any highlight
                    // controller on it.
                    Object.Destroy(blocker);

                    if (changeButtonActions && located)
                    {
                        // restore all events to original state
                        for (var j = 0; j < located.button.onClick.GetPersistentEventCount(); j++)
                        {
                            // Each persistent listener is set to RuntimeOnly, whatever state it
                            // had before the tutorial.
                            located.button.onClick.SetPersistentListenerState(j, UnityEventCallState.RuntimeOnly);
                        }

                        var tutorialActionBases = action.customActions;
                        foreach (var tutorialActionBase in tutorialActionBases)
                        {
                            // Custom actions run one after another in array order. Each finishes
                            // before the next starts, and they also run when the wait ended
                            // through the cover check.
                            yield return subActionPlayer.Play(tutorialActionBase);
                        }
                    }
                }
            }
        }
    }
}
