/*
 * Plays a skill with no animation of its own: after an optional sound, each skill parameter
 * generates one event per target, ordered target by target. For full-screen skills these events
 * sit around a time freeze and start delay. timeFreezeAfterEvents decides where they go: before
 * the freeze, where they are emitted whatever happens to the delay, or after it, where an
 * interrupted start delay suppresses them.
 */
using System.Collections.Generic;
using FullInspector;
using NetworkProtocol.Cards;
using UnityEngine;
using System;

namespace Balance
{
    [Serializable]
    public class EmptySkillPerformer : SkillPerformer
    {
        public AssetRef<AudioClip> sound;
        public float soundDelay;

        /// <summary>
        /// When true, the parameter events are emitted before the time freeze instead of after the
        /// start delay.
        /// </summary>
        [SerializeField] private bool timeFreezeAfterEvents;

        public override void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
        {
        }

        protected override IEnumerable<BattleEvent> DoPerformSkill(SkillInstance skillInstance,
            BattleCard performerCard, SkillActivationParams activationParams, BattleSimContext battleSimContext, bool isFullScreenSkill)
        {
            var targetCardIds = activationParams.targetCardIds;

            if (targetCardIds == null)
            {
                LogModule<LogModuleConfigs.Global>.e("targetCardIds not set for skill {0}", skillInstance);
                yield break;
            }

            var skill = skillInstance.skill;
            
            CardId performerCardId = performerCard.id;

            if (sound)
            {
                yield return new PlaySoundEvent() {sound = sound, delay = soundDelay};
            }
            
            if (timeFreezeAfterEvents)
            {
                // Example: two targets and three parameters give six events, all three parameters
                // for the first target and then all three for the second.
                foreach (var targetCardId in targetCardIds)
                {
                    foreach (var p in skill.parameters)
                    {
                        yield return p.GenerateEvent(battleSimContext, performerCardId, targetCardId, skillInstance);
                    }
                }
            }
            
            // Participants are the targets plus the performer, without duplicates.
            HashSet<CardId> participantCardIds = new HashSet<CardId>(targetCardIds);
            if (!participantCardIds.Contains(performerCardId))
            {
                participantCardIds.Add(performerCardId);
            }

            if (isFullScreenSkill)
            {
                yield return new TimeFreezeStartEvent()
                {
                    performerCardId = performerCardId,
                    participantCardIds = participantCardIds,
                    delayTicks = startDelayTicks
                };
            }

            bool intterapted = false;
            // A zero start delay yields no wait, so the later events cannot be suppressed.
            if (startDelayTicks != 0)
            {
                var waiter = GetWaitEvent(performerCardId, startDelayTicks,
                    isFullScreenSkill); // нельзя сделать при начале, т.к. тогда будет момент перехода камеры к перфоменсеру (см. TimeFreezeHandler).
                yield return waiter;
                intterapted = waiter.IsInterrupted;
            }

            // The freeze stop is emitted even when the delay was interrupted.
            if (isFullScreenSkill)
            {
                yield return new TimeFreezeStopEvent()
                {
                    performerCardId = performerCardId,
                    participantCardIds = participantCardIds
                };
            }

            if (!intterapted && !timeFreezeAfterEvents)
            {
                foreach (var targetCardId in targetCardIds)
                {
                    foreach (var p in skill.parameters)
                    {
                        yield return p.GenerateEvent(battleSimContext, performerCardId, targetCardId, skillInstance);
                    }
                }
            }
        }
    }
}
