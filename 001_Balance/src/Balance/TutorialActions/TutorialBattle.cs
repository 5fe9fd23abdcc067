/*
 * A tutorial battle action holding the battle details and condition/action pairs, which
 * BattleHandlers turns into event handlers.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Battle/Start Tutorial Battle")]
    public class TutorialBattle : TutorialAction, ITutorialActionsContainer
    {
        public BattleDetailsTutorialObject battleDetails;
        public BattleSubAction[] subActions;

        #region ITutorialActionsContainer implementation

        /// <summary>
        /// Flattens the actions of all sub-actions in order. Null action arrays are skipped, but
        /// null entries are still yielded.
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

    /// <summary>
    /// One trigger and what it starts: the condition's runtime type picks the activator, and the
    /// actions are played when it fires.
    /// </summary>
    public class BattleSubAction
    {
        public IBattleCondition battleCondition;
        public TutorialActionBase[] actions;
    }
}
