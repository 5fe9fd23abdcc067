/*
 * Adds target locking around a concrete skill's event sequence. PerformSkill locks each target for
 * every configured lock type, yields the events that DoPerformSkill produces, and then unlocks the
 * targets. Because PerformSkill is an iterator, locking starts only when enumeration begins, and
 * unlocking runs only after the last event has been pulled. The sequence must therefore be
 * enumerated to the end for the unlock step to run.
 */
namespace Balance
{
    using FullSerializer;
    using NetworkProtocol.Cards;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    [fsObject(Converter = typeof(fsPolymorphicConverterTypeString))]
    public abstract class SkillPerformer : SkillPerformerBase
    {
        public int startDelayTicks;
        public LockType[] lockEffects;
        protected abstract IEnumerable<BattleEvent> DoPerformSkill(
            SkillInstance skillInstance, 
            BattleCard activationCard, 
            SkillActivationParams activationParams,
            BattleSimContext battleSimContext, 
            bool fullScreen);

        /// <summary>
        /// A null lockEffects skips locking. Otherwise every target is locked once per lock type,
        /// with this performer and true; CancelLockEffects repeats the same calls with false.
        /// </summary>
        protected virtual void ApplyLockEffects(SkillInstance skillInstance, BattleSimContext battleSimContext,
            CardId[] targetCardIds)
        {
            if (lockEffects == null)
            {
                return;
            }
            foreach (var type in lockEffects)
            {
                foreach (var cardId in targetCardIds)
                {
                    var card = battleSimContext.GetBattleCard(cardId);
                    card.Lock(type, this, true);
                }
            }
        }

        protected virtual void CancelLockEffects(SkillInstance skillInstance, BattleSimContext battleSimContext,
            CardId[] targetCardIds)
        {
            if (lockEffects == null)
            {
                return;
            }
            foreach (var type in lockEffects)
            {
                foreach (var cardId in targetCardIds)
                {
                    var card = battleSimContext.GetBattleCard(cardId);
                    card.Lock(type, this, false);
                }
            }
        }

        public override IEnumerable<BattleEvent> PerformSkill(SkillInstance skillInstance, BattleCard activationCard, SkillActivationParams activationParams, BattleSimContext battleSimContext, bool fullScreen)
        {
            // Targets are read from activationParams.targetCardIds when enumeration starts.
            this.ApplyLockEffects(skillInstance, battleSimContext, activationParams.targetCardIds);
            foreach (var performSkill in this.DoPerformSkill(skillInstance, activationCard, activationParams, battleSimContext, fullScreen))
            {
                yield return performSkill;
            }
            // The field is read again here, so the unlock applies to whatever array
            // activationParams.targetCardIds holds once the events are exhausted.
            this.CancelLockEffects(skillInstance, battleSimContext, activationParams.targetCardIds);
        }
    }
}
