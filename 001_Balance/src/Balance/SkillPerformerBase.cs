/*
 * Defines the contract for skill performers, which turn an activation into a lazily produced
 * sequence of battle events and report assets to preload. The helpers build wait events that
 * register a FightFinishEvent terminator. The card-bound overload also stops on the performer's
 * death and, when interruptible, on interrupt-attack or interrupt-manual-skill events for that
 * card.
 */
namespace Balance
{
    using NetworkProtocol.Cards;
    using System.Collections.Generic;

    public abstract class SkillPerformerBase
    {
        /// <summary>
        /// The data passed with each activation: the targets, the card and event that triggered it,
        /// and the trigger kind.
        /// </summary>
        public class SkillActivationParams
        {
            public CardId[] targetCardIds;
            public BattleCard triggerCard;
            public BattleEvent triggerEvent;
            public SkillCastTrigger trigger;
        }

        public abstract IEnumerable<BattleEvent> PerformSkill(SkillInstance skillInstance, BattleCard activationCard, SkillActivationParams activationParams, BattleSimContext battleSimContext, bool fullScreen);

        protected BattleWaitEvent GetWaitEvent(int disappearTicks, bool ignoreTimeScale = false)
        {
            var res = new BattleWaitEvent()
            {
                WaitTicks = disappearTicks,
            }
            .AddHandlerTerminator<FightFinishEvent>(evc => true);
            // The time-scale context is set only when it is requested; otherwise the event keeps
            // its default.
            if (ignoreTimeScale)
            {
                res.IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = ignoreTimeScale };
            }
            return res;
        }

        protected BattleWaitEvent GetWaitEvent(CardId performerCardId, int ticks, bool ignoreTimeScale, bool interruptible = false)
        {
            var res = new BattleWaitEvent()
            {
                WaitTicks = ticks,
            }
            .AddWaitInterruptor<DeathEvent>(evc => evc.targetCardId == performerCardId)
            .AddHandlerTerminator<FightFinishEvent>(evc => true);
            if (ignoreTimeScale)
            {
                res.IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = ignoreTimeScale };
            }
            // Interruption by attack and manual-skill cancellation is opt-in, and only events for
            // this performer's card count.
            if (interruptible)
            {
                res.AddWaitInterruptor<InterruptAttackEvent>(evc => evc.cardId == performerCardId)
                    .AddWaitInterruptor<InterruptManualSkillEvent>(evc => evc.cardId == performerCardId);
            }
            return res;
        }

        public abstract void GetAssetRefsToPreload(ref List<AssetRef> assetRefs);
    }
}
