/*
 * Turns a tutorial battle's condition/action pairs into battle event handlers. Create walks the
 * sub-actions in order and builds one activator per condition through a type dispatch. Each
 * activator gets a callback that may pause the tutorial battle field's simulator and then starts
 * the sub-action's actions through the sub-tutorial player. The coroutines started this way are
 * stored in the returned object, and callbacks that fire after Create has returned keep adding to
 * that list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Balance.TutorialActions
{
    public static class BattleHandlers
    {
        public class BattleEventHandlers
        {
            public List<BattleEventHandler> handlers;
            /// <summary>
            /// Empty after Create. It gains one coroutine each time a handler's callback runs, so
            /// its length counts fired conditions, not sub-actions.
            /// </summary>
            public List<Coroutine> subActionRoutines;
        }

        public static BattleEventHandlers Create(ISubTutorialActionPlayer subPlayer, IEnumerable<BattleSubAction> subActions)
        {
            var h = new BattleEventHandlers();
            h.handlers = new List<BattleEventHandler>();
            h.subActionRoutines = new List<Coroutine>();

            foreach (var subAction in subActions)
            {
                // Copies the loop variable into a local, so each callback captures its own
                // sub-action.
                var sa = subAction;
                h.handlers.Add(
                    CreateBattleHandlerByConditionType(
                        subAction.battleCondition,
                        () =>
                        {
                            // The pause happens before Play is called, so the simulator is already
                            // stopped when the sub-actions begin.
                            if (sa.battleCondition.ShouldPauseSimulator)
                            {
                                if (R.battleController.TutorialBattleField != null)
                                {
                                    R.battleController.TutorialBattleField.PauseSimulator();
                                }
                            }
                            h.subActionRoutines.Add(subPlayer.Play(sa.actions));
                        }
                    )
                );
            }
            return h;
        }

        /// <summary>
        /// Tests the condition against the seven known condition types in turn and wraps the first
        /// match in its activator. A null condition or an unrecognised type matches none of the
        /// tests, so null is returned, and Create adds that null to the handler list as it is.
        /// </summary>
        private static BattleEventHandler CreateBattleHandlerByConditionType(IBattleCondition condition, System.Action onCompleted)
        {
            if (condition is BattleConditionBattleStart)
            {
                var handler = new BattleStartTutorialBattleConditionActivator();
                handler.condition = (BattleConditionBattleStart)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionSkillButtonEnabled)
            {
                var handler = new SkillButtonEnabledTutorialBattleConditionActivator();
                handler.condition = (BattleConditionSkillButtonEnabled)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionUnlockNextSegment)
            {
                var handler = new UnlockNextSegmentTutorialBattleConditionActivator();
                handler.condition = (BattleConditionUnlockNextSegment)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionBattleEnd)
            {
                var handler = new BattleEndTutorialBattleConditionActivator();
                handler.condition = (BattleConditionBattleEnd)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionHeroAttack)
            {
                var handler = new HeroAttackTutorialBattleConditionActivator();
                handler.condition = (BattleConditionHeroAttack)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionHeroDeath)
            {
                var handler = new HeroDeathTutorialBattleConditionActivator();
                handler.condition = (BattleConditionHeroDeath)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            if (condition is BattleConditionHeroHpLess)
            {
                var handler = new HeroHpLessTutorialBattleConditionActivator();
                handler.condition = (BattleConditionHeroHpLess)condition;
                handler.onCompleted = onCompleted;
                return handler;
            }
            return null;
        }
    }
}
