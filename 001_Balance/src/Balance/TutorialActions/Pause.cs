/*
 * Waits a set number of seconds, optionally with the game frozen and UI input blocked, then plays
 * any nested actions in order. The container interface exposes the nested array to code that walks
 * sub-actions.
 */
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Wait/Pause")]
    public class Pause : TutorialAction, ITutorialActionsContainer
    {
        public float seconds;
        /// <summary>
        /// When true, the game's time scale is set to zero for the wait and the nested actions, and
        /// the old value is put back afterwards.
        /// </summary>
        public bool zeroTimeScale = false;
        public bool blockUI;
        public TutorialActionBase[] actions;

        IEnumerable<TutorialActionBase> ITutorialActionsContainer.subActions
        {
            // May return null when no nested actions are set.
            get { return actions; }
        }
    }

    public class PausePlayer : TutorialActionPlayer<Pause>
    {
        public override IEnumerator PlayAction(Pause action)
        {
            if (action.blockUI)
            {
                Singleton<UIDisableInput>.Instance.DisableInput();
            }

            if (!action.zeroTimeScale)
            {
                // WaitForSeconds counts scaled time. For example, 0.4 seconds at timeScale 0.5
                // lasts 0.8 real seconds.
                yield return new WaitForSeconds(action.seconds);

                if (action.actions != null)
                {
                    foreach (var act in action.actions)
                    {
                        yield return subActionPlayer.Play(act);
                    }
                }
            }
            else
            {
                var time = Time.unscaledTime;
                var originalTimeScale = Time.timeScale;

                Time.timeScale = 0.0f;

                // Unscaled time keeps advancing while timeScale is zero, so this wait still ends
                // after the given real seconds.
                while (Time.unscaledTime < time + action.seconds)
                {
                    yield return null;
                }

                if (action.actions != null)
                {
                    foreach (var act in action.actions)
                    {
                        yield return subActionPlayer.Play(act);
                    }
                }

                // Restored only after the nested actions finish, so they also run with the game
                // frozen.
                Time.timeScale = originalTimeScale;
            }

            // Input stays blocked through the wait and all nested actions.
            if (action.blockUI)
            {
                Singleton<UIDisableInput>.Instance.EnableInput();
            }
        }
    }
}
