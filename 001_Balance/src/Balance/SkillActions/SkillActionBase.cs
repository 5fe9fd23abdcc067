/*
 * Defines configurable skill actions and the pipeline each runs through. Handle first fills the
 * context's target list, either from every eligible card or from targets an earlier action left,
 * narrows it with filters, checks the optional probability and then yields the subclass's DoHandle
 * events. The virtual has* flags hide the matching inspector fields and also switch the matching
 * runtime step off. Because Handle and every DoHandle are iterators, no targeting or state change
 * happens until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
    public abstract class SkillAction
    {
        public bool interuptable = false;
        protected abstract IEnumerable<BattleEvent> DoHandle(SkillActionContext context);

        [SerializeField]
        [InspectorShowIfAttribute("hasProbabilility")]
        protected SkillActionProbability probability;

        [InspectorShowIfAttribute("canGetTargetFromPrevAction")]
        [SerializeField]
        protected bool targetFromPreviousAction = false;



        [InspectorShowIfAttribute("hasWaitTime")]
        [InspectorName("Wait(sec)")]
        [SerializeField]
        protected double effectTime;

        [InspectorShowIfAttribute("hasFilters")]
        [SerializeField]
        protected SkillFilterCondition[] filters;

        protected virtual bool hasProbabilility => false;
        protected virtual bool hasFilters => true;
        protected virtual bool hasWaitTime => true;
        protected virtual bool canGetTargetFromPrevAction => true;

        /// <summary>
        /// Needs both the subclass permission and the stored flag; an action with
        /// canGetTargetFromPrevAction false ignores a stored true.
        /// </summary>
        public bool TargetFromPreviousAction => canGetTargetFromPrevAction && targetFromPreviousAction;
        /// <summary>
        /// effectTime is in seconds; actions without wait time report 0 ticks.
        /// </summary>
        public int WaitTicks => hasWaitTime ? TickHelpers.SecondsToTicks(effectTime) : 0;

        public IEnumerable<BattleEvent> Handle(SkillActionContext context)
        {
            // Targeting runs before CanActivate because the probability classes check the target
            // count and read the context.
            SetAvailableCards(context);
            if (!CanActivate(context))
            {
                yield break;
            }

            foreach (BattleEvent e in DoHandle(context))
            {
                yield return e;
            }
        }

        protected virtual void SetAvailableCards(SkillActionContext context)
        {
            // A context that already holds targets keeps them, so this action works on what an
            // earlier one left; the pool is rebuilt only when the list is null or empty.
            if (!context.isValid)
            {
                var availableCards = new List<BattleCard>();
                Skill skill = context.skillInstance.skill;
                foreach (BattleCard c in context.simContext.allCards)
                {
                    // && binds tighter than ||, so the performer is always included, even if it is
                    // not attackable or is off the field; any other card must be attackable and
                    // either on the battlefield or allowed off it.
                    if (c.IsAttackable &&
                        (skill.AllowActivateOutsideBattleField || c.OnBattlefield) ||
                        c.id == context.performerCardId)
                    {
                        availableCards.Add(c);
                    }
                }
                context.ResetTargetCards(availableCards);
            }
            if (hasFilters)
            {
                // Filters run in array order, and the loop stops once a filter empties the list,
                // leaving the context invalid.
                foreach (SkillFilterCondition f in filters)
                {
                    if (!context.isValid)
                    {
                        break;
                    }
                    context.ApplyFilter(f);
                }
            }
        }

        protected virtual bool CanActivate(SkillActionContext c)
        {
            // When hasProbabilility is false the probability object is never read, so the action
            // always activates.
            return !hasProbabilility || probability.TryActivate(c);
        }
        protected BattleWaitEvent GetWaitEvent(int disappearTicks, bool interruptable, SkillActionContext context)
        {
            bool isIgnore = context.waitIgnoreTimeScale;
            var ev = new BattleWaitEvent
            {
                WaitTicks = disappearTicks,
            };
            // Every wait ends when the fight finishes; the interrupt terminators are added only
            // when interruptable is true and match only the performer's own card.
            ev.AddHandlerTerminator<FightFinishEvent>(evc => true);

            if (interruptable)
            {
                ev.AddHandlerTerminator<InterruptAttackEvent>(evc => evc.cardId == context.performerCardId);
                ev.AddHandlerTerminator<InterruptManualSkillEvent>(evc => evc.cardId == context.performerCardId);
            }

            if (isIgnore)
            {
                ev.IgnoreTimeScaleContext = new IgnoreTimeScaleContext
                {
                    IgnoreTimescale = isIgnore
                };
            }

            return ev;
        }
    }

    [Serializable]
    [InspectorDropdownName("Empty")]
    public class WaitAction : SkillAction
    {
        /// <summary>
        /// Emits no events and applies no filters, but keeps hasWaitTime, so its effectTime still
        /// gives non-zero WaitTicks.
        /// </summary>
        protected override bool canGetTargetFromPrevAction => false;
        protected override bool hasFilters => false;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            yield break;
        }
    }

    [Serializable]
    [InspectorDropdownName("Change Stat")]
    public class ChangeStatDirectly : SkillAction
    {
        public enum StackOptions
        {
            Abs,
            Mult
        }

        public StatType type;
        public StackOptions option;
        public ISkillContextValue value;
        public ISkillContextValue buffTime;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            // One CommonStatBuff per target; value and buffTime are evaluated for each target
            // against the same shared context, not a per-target clone.
            foreach (BattleCard c in context.targets)
            {
                yield return new CommonStatBuff
                {
                    targetCardId = c.id,
                    mult = option == StackOptions.Mult,
                    type = type,
                    value = value.GetValue(context),
                    ticks = TickHelpers.SecondsToTicks(buffTime.GetValue(context)),
                };
            }
        }
    }

    [Serializable]
    [InspectorDropdownName("Change Hp mode")]
    public class ChangeHpMode : SkillAction
    {

        public bool hpIsDamageCounter;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            // Sets the flag directly on each target and emits no events; the change happens only
            // when this sequence is enumerated.
            foreach (BattleCard c in context.targets)
            {
                c.IsHPDamageCount = hpIsDamageCounter;
            }
            yield break;
        }
    }

    [Serializable]
    [InspectorDropdownName("Activate Card Skill")]
    public class ActivateCardSkill : SkillAction
    {

        public SkillId skillId;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            // The event names the running skill instance and the performer; each target gets it
            // through OnTrigger with its own id, and it is not yielded.
            var ev = new UseSkillEvent
            {
                cardId = context.performerCardId,
                skillId = context.skillInstance.id,
            };

            foreach (BattleCard c in context.targets)
            {
                c.OnTrigger(SkillCastTrigger.FromOtherSkill, context.simContext, c.id, ev);
            }

            yield break;
        }
    }

    [Serializable]
    [InspectorDropdownName("Change Card Visibility")]
    public class ChangeCardVisibility : SkillAction
    {

        public bool invisible;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            foreach (BattleCard c in context.targets)
            {
                // The context object itself is added or removed, and SkillActionContext does not
                // override equality, so a Clone counts as a different object from the context that
                // added the entry.
                if (invisible)
                {
                    c.Invisible.Add(context);
                }
                else
                {
                    c.Invisible.Remove(context);
                }
            }

            yield break;
        }
    }

    [Serializable]
    [InspectorDropdownName("Change Card Reachability")]
    public class ChangeCardReachability : SkillAction
    {

        public bool unreachable;

        protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
        {
            foreach (BattleCard c in context.targets)
            {
                // Same add and remove pattern as visibility, with the context object stored in
                // Unreachable.
                if (unreachable)
                {
                    c.Unreachable.Add(context);
                }
                else
                {
                    c.Unreachable.Remove(context);
                }
            }

            yield break;
        }
    }
}
