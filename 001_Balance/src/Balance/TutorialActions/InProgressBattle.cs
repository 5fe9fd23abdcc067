/*
 * An action that joins a battle already in progress and holds condition/action pairs. It exposes
 * all of their actions as a flat list of nested actions.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Battle/Join Battle")]
    public class InProgressBattle : TutorialAction, ITutorialActionsContainer
    {
        public BattleSubAction[] subActions;

        #region ITutorialActionsContainer implementation

        /// <summary>
        /// Yields the actions of every sub-action in array order, whatever the condition.
        /// Sub-actions with a null action array are skipped, but null entries inside an array are
        /// still yielded.
        /// </summary>
        IEnumerable<TutorialActionBase> ITutorialActionsContainer.subActions
        {
            get
            {
                if (subActions == null) yield break;
                foreach (var subAction in subActions)
                {
                    if (subAction.actions == null) continue;
                    foreach (var act in subAction.actions)
                    {
                        yield return act;
                    }
                }
            }
        }

        #endregion
    }
}
