/*
 * Four skill activation conditions each override CanActivate to decide, from the battle context,
 * the owning card and the triggering event, whether a skill may fire. The same-target attack
 * condition keeps per-attacker state in a dictionary stored in the context's stateHolder under the
 * condition instance itself. That state persists across calls within one context, and the
 * condition caches a reference to it until a different context arrives. The HP condition compares
 * the card's HP fraction with inspector-set bounds. The other two conditions read the card's
 * motion lock or look for active poison on rivals.
 */
using System;
using System.Collections.Generic;
using Balance;
using UnityEngine;

namespace Balance
{
    public class AttackSameTargetActivationCondition : SkillActivationCondition
    {
        /// <summary>
        /// Tracks the attacks of one card: target is the last card it attacked, enabled marks that
        /// a run against that target has begun, and count is raised on each repeat hit after that.
        /// </summary>
        private class State
        {
            public CardId target;
            public bool enabled;
            public int count;
        }

        /// <summary>
        /// Both fields are runtime caches only; statesContext records which context the cached
        /// dictionary came from.
        /// </summary>
        [NonSerialized]
        private Dictionary<CardId, State> states;

        [NonSerialized]
        private BattleSimContext statesContext;

        public AttackSameTargetActivationCondition()
        {
        }

        private void InitStates(BattleSimContext SimContext)
        {
            // The cached dictionary is reused only while the context stays the same; a new
            // context reloads the states from its own stateHolder.
            if (states != null && statesContext == SimContext)
                return;

            statesContext = SimContext;
            object data;
            // Keyed by this condition instance, so each condition object gets its own dictionary
            // per context; the first call registers a new one so later reloads find the same
            // object.
            if (!SimContext.stateHolder.states.TryGetValue(this, out data))
            {
                states = new Dictionary<CardId, State>();
                SimContext.stateHolder.states.Add(this, states);
            }
            else
            {
                states = data as Dictionary<CardId, State>;
            }
        }

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            InitStates(SimContext);

            var attack = triggerEvent as AttackEvent;
            // Only attacks made by the owning card are counted; any other event returns false
            // without touching state.
            if (attack == null || attack.attackerCardId != card.id)
                return false;

            State s;
            if (!states.TryGetValue(attack.attackerCardId, out s))
            {
                s = new State()
                {
                    target = attack.targetCardId
                };
                states[attack.attackerCardId] = s;
            }

            // Trace: attack A (enabled false) sets enabled and target A, returning false; attack A
            // again adds to count and returns true. Attack B then clears enabled and returns
            // false, and the next attack on B re-arms with target B and also returns false. The
            // skill therefore fires from the second consecutive hit on the same target onward.
            if (s.enabled)
            {
                if (attack.targetCardId == s.target)
                {
                    s.count++;
                    return true;

                }
                else
                {
                    s.enabled = false;
                    return false;
                }
            }
            else
            {
                s.enabled = true;
                s.target = attack.targetCardId;
                return false;
            }
        }
    }

    public class CardHpCondition : SkillActivationCondition
    {
        public enum CompareMode
        {
            Less,
            LessOrEquals,
            MoreOrEquals,
            More,
            Between
        }

        /// <summary>
        /// minHpPercent is the threshold for the four single-bound modes and the lower bound for
        /// Between; maxHpPercent is read only by Between, which is also the only mode that shows it
        /// in the inspector.
        /// </summary>
        public CompareMode compareMode;

        [Range(0, 1)]
        public double minHpPercent;
        [FullInspector.InspectorShowIf("compareMode", CompareMode.Between)]
        [Range(0, 1)]
        public double maxHpPercent;

        public CardHpCondition()
        {

        }

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            switch (compareMode)
            {
                case CompareMode.Less:
                    // Example: hpPercent 0.3 with minHpPercent 0.5 passes Less and LessOrEquals,
                    // and fails MoreOrEquals and More.
                    return card.stats.hpPercent < minHpPercent;
                case CompareMode.LessOrEquals:
                    return card.stats.hpPercent <= minHpPercent;
                case CompareMode.MoreOrEquals:
                    return card.stats.hpPercent >= minHpPercent;
                case CompareMode.More:
                    return card.stats.hpPercent > minHpPercent;
                case CompareMode.Between:
                    return card.stats.hpPercent.IsBetween(minHpPercent, maxHpPercent);
                default:
                    return false;
            }
        }
    }

    public class DarkFairyFlyActivationCondition : SkillActivationCondition
    {
        public DarkFairyFlyActivationCondition()
        {

        }

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            // Passes whenever the card's motion is not locked, whatever the event or target.
            return !card.LockMotion;
        }
    }

    public class EnemiesPoisonedActivationCondition : SkillActivationCondition
    {
        public EnemiesPoisonedActivationCondition()
        {

        }

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            var rivals = SimContext.GetRivals(card).Attackable();

            // FindIndex returns the position of the first attackable rival with an active
            // ApplyPoisonEvent, or -1 if there is none, so despite its name the variable holds an
            // index; the condition holds when at least one such rival is poisoned.
            int countWithPoison = rivals.FindIndex(x => x.ActiveEvents.Has<ApplyPoisonEvent>());
            return countWithPoison != -1;
        }
    }
}
