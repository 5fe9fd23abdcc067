/*
 * Runs a skill as a list of configurable actions. PerformSkill publishes an
 * ActivateSkillActionsEvent, then keeps yielding null until the handler marks the shared
 * SkillActionContext complete. CustomSkillPerformerHandler plays each action's events in order. It
 * replaces every wait an action yields with one that ends on fight finish and, for interruptable
 * actions, also on interruption or death of the performer; those endings also complete the
 * context. With lockUseAtSameTime set, an entry for the skill in the state holder's lock
 * collection makes a second activation of the same skill wait until the first releases it.
 */
using System;
using System.Collections.Generic;
using Balance.SkillActions;
using FullInspector;
using NetworkProtocol.Cards;
using UnityEngine;

namespace Balance
{
    [Serializable]
    public class CustomSkillPerformer : SkillPerformerBase
    {
        /// <summary>
        /// When set, an activation of a skill waits while another activation of the same skill
        /// holds the lock in customSkillPerformerLocks.
        /// </summary>
        [SerializeField] 
        private bool lockUseAtSameTime;

        public Balance.SkillActions.SkillAction[] actions;

        #region IAssetRefsEnumerator

        /// <summary>
        /// Only actions that implement IAssetRefsEnumerator contribute assets; the rest are
        /// skipped.
        /// </summary>
        public override void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
        {
            foreach (var action in actions)
            {
                var e = action as IAssetRefsEnumerator;
                e?.GetAssetRefs(ref assetRefs);
            }
        }

        #endregion

        public override IEnumerable<BattleEvent> PerformSkill(SkillInstance skillInstance, BattleCard performerCard, SkillActivationParams activationParams,
            BattleSimContext battleSimContext, bool isFullScreenSkill)
        {
            if (lockUseAtSameTime)
            {
                bool isActive = battleSimContext.stateHolder.customSkillPerformerLocks.Contains(skillInstance.skill);

                // The wait ignores time scale and ends once the skill leaves the lock collection,
                // which happens when the running activation reaches its release below.
                if (isActive)
                {
                    var wait = new BattleWaitEvent()
                    {
                        IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = true },
                        Waiter = () => !battleSimContext.stateHolder.customSkillPerformerLocks.Contains(skillInstance.skill)
                    };
                    yield return wait;
                }
                
                battleSimContext.stateHolder.customSkillPerformerLocks.Add(skillInstance.skill);
            }

            var context = new SkillActionContext()
            {
                skillInstance = skillInstance,
                performerCard = performerCard,
                triggerCard = activationParams.triggerCard,
                simContext = battleSimContext
            };
            
            // The event gets its own copy of the action list, so the handler works on a snapshot
            // of the actions.
            var skillEvent = new ActivateSkillActionsEvent
            {
                context = context,
                actions = new List<Balance.SkillActions.SkillAction>(actions)
            };

            // The event stays in the performer's PerformingSkill list while the actions run; an
            // interruption handled in the handler removes it early.
            context.performerCard.PerformingSkill.Add(skillEvent);
            yield return skillEvent;
            // Yielding null hands control back each step until the handler, or one of its
            // interruption terminators, sets isCompleted.
            while (!context.isCompleted)
            {
                yield return null;
            }

            context.performerCard.PerformingSkill.Remove(skillEvent);

            if (lockUseAtSameTime)
            {
                battleSimContext.stateHolder.customSkillPerformerLocks.Remove(skillInstance.skill);
            }
        }
    }

    public class ActivateSkillActionsEvent : BattleEvent<ActivateSkillActionsEvent>
    {
        public SkillActionContext context;
        public List<Balance.SkillActions.SkillAction> actions;
        public List<BattleCard> availableCards;
    }

    public class CustomSkillPerformerHandler : BattleEventHandler
    {
        [SimEventHandler]
        public IEnumerable<BattleEvent> Handle(ActivateSkillActionsEvent ev)
        {
            var context = ev.context;
            // Iterates over a copy, so changes made to ev.actions while the actions run do not
            // affect this loop.
            foreach (var skillAction in new System.Collections.Generic.List<Balance.SkillActions.SkillAction>(ev.actions))
            {
                var skillActionEvent = skillAction.Handle(context);
                foreach (var battleEvent in skillActionEvent)
                {
                    // Only WaitTicks is carried over from an action's wait; its other settings are
                    // replaced by the ones built in GetWaitEvent.
                    if (battleEvent is BattleWaitEvent)
                    {
                        var waitEvent = (BattleWaitEvent) battleEvent;
                        var disappearTicks = waitEvent.WaitTicks;
                        bool interruptabel = skillAction.interuptable;

                        yield return GetWaitEvent(disappearTicks, interruptabel, context, ev);
                    }
                    else
                    {
                        yield return battleEvent;
                    }
                }
            }

            // Lets the waiting PerformSkill loop finish once every action has run.
            context.isCompleted = true;
        }

        /// <summary>
        /// Every wait ends on FightFinishEvent. Interruptable waits also end on an attack
        /// interruption, a manual-skill interruption or the death of the performer. Each of those
        /// removes the activation event from PerformingSkill and completes the context, so
        /// PerformSkill can finish.
        /// </summary>
        private BattleWaitEvent GetWaitEvent(int disappearTicks, bool interruptable, SkillActionContext context, ActivateSkillActionsEvent ev)
        {
            bool waitIgnoreTimeScale = context.waitIgnoreTimeScale;
            
            var waitEvent = new BattleWaitEvent()
            {
                WaitTicks = disappearTicks,
            };

            waitEvent.AddHandlerTerminator((FightFinishEvent evc) => true);

            if (interruptable)
            {
                waitEvent.AddHandlerTerminator((InterruptAttackEvent evc) =>
                {
                    if (evc.cardId == context.performerCardId)
                    {
                        context.performerCard.PerformingSkill.Remove(ev);
                        context.isCompleted = true;
                        return true;
                    }

                    return false;
                });
                
                waitEvent.AddHandlerTerminator((InterruptManualSkillEvent evc) =>
                {
                    if (evc.cardId == context.performerCardId)
                    {
                        context.performerCard.PerformingSkill.Remove(ev);
                        context.isCompleted = true;
                        return true;
                    }

                    return false;
                });

                waitEvent.AddHandlerTerminator((DeathEvent evc) =>
                {
                    if (evc.targetCardId == context.performerCardId)
                    {
                        context.performerCard.PerformingSkill.Remove(ev);
                        context.isCompleted = true;
                        return true;
                    }

                    return false;
                });
            }

            // The time-scale setting is attached only when the context asks to ignore time scale.
            if (waitIgnoreTimeScale)
            {
                waitEvent.IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = waitIgnoreTimeScale };
            }

            return waitEvent;
        }
    }
}
