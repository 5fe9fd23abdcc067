/*
 * Turns one activation of a configured skill into a timed stream of battle events. The stream runs
 * in this order: an optional sound, a time-freeze start for full-screen skills, the performer's
 * hero effect after a start delay, a scene effect, the time-freeze stop, and then the per-target
 * skill events and target hero effects. DoPerformSkill chains the private iterators in that order
 * and forwards whatever each one yields. The steps share one Interaption object because iterator
 * methods cannot take ref parameters. Each wait records in it whether it was interrupted, and the
 * later animated steps are skipped once that flag is set. The time-freeze stop is emitted even
 * after an interruption, so a freeze that was started is still closed.
 */
using System.Collections.Generic;
using System.Linq;
using FullInspector;
using NetworkProtocol.Cards;
using UnityEngine;
using System;

namespace Balance
{
    [Serializable]
    public class CommonSkillPerformer : SkillPerformer
    {
        /// <summary>
        /// When true and the skill was triggered by an AttackEvent, the attack's ticks and its
        /// projectile lifetime are added to the start delay that comes before the performer effect.
        /// </summary>
        public bool appendDelayFromAttackEvent;
        /// <summary>
        /// When true, each target's visual events are spread over tick delays computed from
        /// ticksBetweenEvents and marked as sequenced. Those same delays also set the waits between
        /// the target hero effect plays.
        /// </summary>
        public bool sequenceEvents;

        /// <summary>
        /// Shown in the inspector only while sequenceEvents is set, and read only in that case.
        /// </summary>
        [InspectorShowIf("sequenceEvents")]
        public int ticksBetweenEvents;

        /// <summary>
        /// Optional effect played on the performer after the start delay, followed by a wait of its
        /// prechargeTicks.
        /// </summary>
        public CommonHeroEffectWrapper performerHeroEffect;
        public CommonSceneEffectWrapper sceneEffect;
        /// <summary>
        /// Optional effect played on each target at the end. When targets exist and it does not
        /// skip waiting, its disappearTicks also lengthen the scene effect's lifetime.
        /// </summary>
        public CommonHeroEffectWrapper targetHeroEffect;

        /// <summary>
        /// Emitted as a PlaySoundEvent before any time freeze starts, delayed by soundDelay.
        /// </summary>
        public AssetRef<AudioClip> sound;
        public float soundDelay;

        /// <summary>
        /// Collects the assets of each configured effect wrapper so they can be loaded ahead of the
        /// skill; a wrapper that tests false adds nothing.
        /// </summary>
        public override void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
        {
            if (performerHeroEffect)
            {
                assetRefs.Add(performerHeroEffect.heroEffect);
            }

            if (sceneEffect)
            {
                assetRefs.Add(sceneEffect.effect);
            }

            if (targetHeroEffect)
            {
                assetRefs.Add(targetHeroEffect.heroEffect);
            }
        }

        /// <summary>
        /// Waits out the start delay, then plays the performer hero effect and waits its precharge.
        /// Each wait's interruption result is written into i so that later steps can see it.
        /// </summary>
        IEnumerable<BattleEvent> PerformerEffect(Interaption i, SkillInstance skillInstance, BattleCard performerCard,
            BattleSimContext battleSimContext, bool isFullScreenSkill, BattleEvent triggerEvent)
        {
            CardId performerCardId = performerCard.id;
            var isEnemyPerformer = battleSimContext.IsEnemy(performerCard);

            // Example: startDelayTicks 10, with an attack of 5 ticks and a projectile lifetime of
            // 20, gives a 35-tick wait.
            var preStartTicks = startDelayTicks;
            if (appendDelayFromAttackEvent && triggerEvent is AttackEvent)
            {
                var attackEvent = (AttackEvent) triggerEvent;
                preStartTicks += attackEvent.ticks + attackEvent.projectileLifetimeTicks;
            }

            // A zero delay yields no wait and leaves the interruption flag untouched.
            if (preStartTicks != 0)
            {
                var waiter = GetWaitEvent(performerCardId, preStartTicks,
                    isFullScreenSkill); // нельзя сделать при начале, т.к. тогда будет момент перехода камеры к перфоменсеру (см. TimeFreezeHandler).
                yield return waiter;
                // The flag is read only after enumeration resumes past the yielded wait.
                i.isInterrrapted = waiter.IsInterrupted;
            }

            // This block runs only while the flag is false, and every later assignment sits behind
            // the same check, so a flag that becomes true is never reset.
            if (performerHeroEffect != null && !i.isInterrrapted)
            {
                // The performer is passed as both target and performer of its own hero effect.
                yield return GetBattleAnimationEvent(skillInstance, performerHeroEffect, performerCard.id, performerCardId,
                    isEnemyPerformer, isFullScreenSkill);

                var waiter = GetWaitEvent(performerCardId, performerHeroEffect.prechargeTicks, isFullScreenSkill, false);
                yield return waiter;
                i.isInterrrapted = waiter.IsInterrupted;
            }
        }

        /// <summary>
        /// Yields a TimeFreezeStartEvent only for full-screen skills, covering the performer and
        /// all targets and carrying the start delay; otherwise it yields nothing.
        /// </summary>
        IEnumerable<BattleEvent> StartFullScreen(CardId performerCardId, HashSet<CardId> participantCardIds,
            bool isFullScreenSkill)
        {
            if (isFullScreenSkill)
            {
                yield return new TimeFreezeStartEvent()
                {
                    performerCardId = performerCardId,
                    participantCardIds = participantCardIds,
                    delayTicks = startDelayTicks
                };
            }
        }

        /// <summary>
        /// Counterpart of StartFullScreen with the same participant set; yields nothing for skills
        /// that are not full-screen.
        /// </summary>
        IEnumerable<BattleEvent> StopFullScreen(CardId performerCardId, HashSet<CardId> participantCardIds,
            bool isFullScreenSkill)
        {
            if (isFullScreenSkill)
            {
                yield return new TimeFreezeStopEvent()
                {
                    performerCardId = performerCardId,
                    participantCardIds = participantCardIds
                };
            }
        }

        /// <summary>
        /// Plays the scene effect anchored to the front-most alive ally and rival, then waits its
        /// appear ticks.
        /// </summary>
        IEnumerable<BattleEvent> SceneEffect(Interaption i, SkillInstance skillInstance, BattleCard performerCard, CardId[] targetCardIds,
            BattleSimContext battleSimContext, bool isFullScreenSkill)
        {
            if (sceneEffect != null && !i.isInterrrapted)
            {
                // The effect lasts through its appearance. When targets exist and their hero
                // effect does not skip waiting, it also lasts through that effect's disappearance;
                // for example, appearTicks 12 plus target disappearTicks 30 gives 42.
                int disappearTicks = sceneEffect.appearTicks;

                if (targetCardIds.Length > 0 && targetHeroEffect != null && !targetHeroEffect.skipWait)
                {
                    disappearTicks += targetHeroEffect.disappearTicks;
                }

                var isEnemyPerformer = battleSimContext.IsEnemy(performerCard);
                // Stays -1 when no alive ally is found.
                CardId alliesCardId = -1;
                // Picks the alive ally on the highest line when the performer looks forward, and
                // on the lowest line otherwise. The strict comparisons keep the first card found
                // on a tie, and in the second case the variable holds a minimum despite its name.
                int alliesMaxX = performerCard.battleFieldPosition.lookForward ? int.MinValue : int.MaxValue;
                foreach (var ally in battleSimContext.GetAllies(performerCard).Alive())
                {
                    if (performerCard.battleFieldPosition.lookForward)
                    {
                        if (ally.battleFieldPosition.line > alliesMaxX)
                        {
                            alliesMaxX = ally.battleFieldPosition.line;
                            alliesCardId = ally.id;
                        }
                    }
                    else
                    {
                        if (ally.battleFieldPosition.line < alliesMaxX)
                        {
                            alliesMaxX = ally.battleFieldPosition.line;
                            alliesCardId = ally.id;
                        }
                    }
                }

                // Rival selection depends on the performer's side rather than its facing: the
                // lowest line for a non-enemy performer and the highest for an enemy one. It stays
                // -1 when no rival is alive.
                CardId rivalsCardId = -1;
                int rivalsMaxX = isEnemyPerformer ? int.MinValue : int.MaxValue;
                foreach (var rival in battleSimContext.GetRivals(performerCard).Alive())
                {
                    if (!isEnemyPerformer)
                    {
                        if (rival.battleFieldPosition.line < rivalsMaxX)
                        {
                            rivalsMaxX = rival.battleFieldPosition.line;
                            rivalsCardId = rival.id;
                        }
                    }
                    else
                    {
                        if (rival.battleFieldPosition.line > rivalsMaxX)
                        {
                            rivalsMaxX = rival.battleFieldPosition.line;
                            rivalsCardId = rival.id;
                        }
                    }
                }

                yield return sceneEffect.GetBattleAnimationEvent(
                    !performerCard.battleFieldPosition.lookForward,
                    isFullScreenSkill,
                    disappearTicks,
                    alliesCardId,
                    rivalsCardId);

                // Only appearTicks is waited here, so the steps that follow begin before
                // disappearTicks has elapsed.
                var waiter = GetWaitEvent(performerCard.id, sceneEffect.appearTicks, isFullScreenSkill, false);
                yield return waiter;
                i.isInterrrapted = waiter.IsInterrupted;
            }
        }


        /// <summary>
        /// One queued target hero effect play: the card to animate, the ticks to wait after it, and
        /// whether the target precharge is added to that wait.
        /// </summary>
        class WaitForCard
        {
            public int ticks;
            public CardId card;
            public bool precharge;
        }

        /// <summary>
        /// Mutable holder shared by the iterator steps, because iterator methods cannot take ref or
        /// out parameters.
        /// </summary>
        class Interaption
        {
            public bool isInterrrapted;
        }

        /// <summary>
        /// Emits every target's skill events first. Then, if a target hero effect is configured, it
        /// plays that effect once per recorded card in tick order, with a wait after each, and
        /// stops at the first interrupted wait. The flag is passed by value and read when the
        /// caller starts this loop, which is after the scene effect step has finished.
        /// </summary>
        IEnumerable<BattleEvent> TargetEffects(bool isInterrrapted, SkillInstance skillInstance, BattleCard performerCard, CardId[] targetCardIds,
            BattleSimContext battleSimContext, bool isFullScreenSkill)
        {
            if (!isInterrrapted)
            {
                var performerCardId = performerCard.id;

                List<WaitForCard> handleTickPerCardRecord = new List<WaitForCard>();

                for (int targetIdx = 0; targetIdx < targetCardIds.Length; targetIdx++)
                {
                    CardId targetCardId = targetCardIds[targetIdx];
                    BattleEvent[] visualEvents;
                    int[] tickDelays = new int[0];

                    // Active skills supply their own damage events, built for this single target
                    // and including secret visual events; other skills turn each parameter into
                    // one event.
                    if (skillInstance.skill is ActiveSkill)
                    {
                        visualEvents = ((ActiveSkill) skillInstance.skill).GetDamageEvents(battleSimContext,
                            skillInstance.GetLevel(), performerCardId, new[] {targetCardId}, false,
                            includeSecretVisualEvents: true);
                    }
                    else
                    {
                        visualEvents = skillInstance.skill.parameters.Select(
                                p => p.GenerateEvent(battleSimContext, performerCardId, targetCardId, skillInstance)).ToArray();
                    }

                    if (sequenceEvents)
                    {
                        // tickDelays needs an entry for each visual event, because the loop below
                        // indexes it by the same position.
                        tickDelays = TickHelpers.GetTickDelays(visualEvents, ticksBetweenEvents);
                    }

                    for (int paramId = 0; paramId < visualEvents.Length; ++paramId)
                    {
                        var skillParamEvent = visualEvents[paramId];
                        // Every target after the first is flagged as an offscreen rival target,
                        // while the first keeps its own setting.
                        if (targetIdx != 0)
                        {
                            skillParamEvent.offscreenTarget |= OffscreenTargetSetting.Rival;
                        }

                        if (sequenceEvents)
                        {
                            // The record animates whichever card the event reports as animated,
                            // which may differ from the target. Example: a delay of 8 with a
                            // target precharge of 6 gives extraDelayTicks 14.
                            handleTickPerCardRecord.Add(new WaitForCard()
                            {
                                card = skillParamEvent.GetAnimatedCardId(performerCardId, targetCardId),
                                ticks = tickDelays[paramId],
                                precharge = false
                            });
                            // The target hero effect's precharge is added only when one is set.
                            skillParamEvent.extraDelayTicks = tickDelays[paramId] +
                                (targetHeroEffect != null ? targetHeroEffect.prechargeTicks : 0);
                            skillParamEvent.sequenced = true;
                        }

                        yield return skillParamEvent;
                    }
                }

                if (targetHeroEffect != null)
                {
                    foreach (var card in targetCardIds)
                    {
                        // Each target also gets a precharge record at tick 0, so after sorting
                        // these come before records with larger delays.
                        handleTickPerCardRecord.Add(new WaitForCard()
                        {
                            card = card,
                            ticks = 0,
                            precharge = true
                        });
                    }

                    // List.Sort is not stable, so records with equal ticks may come out in any
                    // order.
                    handleTickPerCardRecord.Sort((x, y) => { return x.ticks - y.ticks; });

                    foreach (var wfc in handleTickPerCardRecord)
                    {
                        yield return GetBattleAnimationEvent(skillInstance, targetHeroEffect, wfc.card, performerCard.id,
                            !performerCard.battleFieldPosition.lookForward, isFullScreenSkill);

                        int prechargeTicks = targetHeroEffect.prechargeTicks;

                        // Each wait uses the record's own ticks, plus the precharge for precharge
                        // records. For example, records at 0 (precharge, prechargeTicks 6), 5 and
                        // 10 wait 6, 5 and 10 ticks in turn.
                        var waiter = GetWaitEvent(performerCard.id,
                            (wfc.precharge ? prechargeTicks : 0) + wfc.ticks, isFullScreenSkill, false);
                        yield return waiter;
                        if (waiter.IsInterrupted)
                        {
                            // An interrupted wait ends all remaining target hero effect plays.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a hero effect event whose lifetime is the precharge plus disappear ticks,
        /// converted to animation time. The disappear ticks come from the skill at its level when
        /// the wrapper asks for that. For example, prechargeTicks 6 and disappearTicks 20 give 26
        /// ticks.
        /// </summary>
        BattleEvent GetBattleAnimationEvent(SkillInstance skillInstance, CommonHeroEffectWrapper wrapper, CardId target, CardId performer, bool isEnemy, bool fullScreen)
        {
            var disappearTicks = wrapper.disappearTicksFromSkill
                ? skillInstance.skill.GetDisappearTicks(skillInstance.Level)
                : wrapper.disappearTicks;

            return new CommonEffectsAnimator.HeroEffectEvent()
            {
                targetId = target,
                performerId = performer,
                effect = (BattleHeroEffect) wrapper.heroEffect,
                disappearAfterSeconds = TickHelpers.TicksToAnimationTime(wrapper.prechargeTicks + disappearTicks)
            };
        }

        /// <summary>
        /// Logs an error and yields nothing when no target list was given. Otherwise it builds the
        /// shared participant set and interruption holder, then forwards each step's events in
        /// turn.
        /// </summary>
        protected override IEnumerable<BattleEvent> DoPerformSkill(SkillInstance skillInstance,
            BattleCard performerCard, SkillActivationParams activationParams, BattleSimContext battleSimContext, bool isFullScreenSkill)
        {
            var targetCardIds = activationParams.targetCardIds;

            if (targetCardIds == null)
            {
                LogModule<LogModuleConfigs.Global>.e("targetCardIds not set for skill {0}", skillInstance);
                yield break;
            }


            CardId performerCardId = performerCard.id;

            // The performer joins the targets so the time freeze covers it too, and the set drops
            // duplicate targets.
            HashSet<CardId> participantCardIds = new HashSet<CardId>(targetCardIds);
            if (!participantCardIds.Contains(performerCardId))
            {
                participantCardIds.Add(performerCardId);
            }

            if (sound)
            {
                yield return new PlaySoundEvent() {sound = sound, delay = soundDelay};
            }

            Interaption i = new Interaption();

            foreach (var startFullScreen in StartFullScreen(performerCardId, participantCardIds, isFullScreenSkill))
            {
                yield return startFullScreen;
            }

            foreach (var e in PerformerEffect(i, skillInstance, performerCard, battleSimContext, isFullScreenSkill, activationParams.triggerEvent))
            {
                yield return e;
            }

            foreach (var s in SceneEffect(i, skillInstance, performerCard, targetCardIds, battleSimContext, isFullScreenSkill))
            {
                yield return s;
            }

            foreach (var stopFullScreen in StopFullScreen(performerCardId, participantCardIds, isFullScreenSkill))
            {
                yield return stopFullScreen;
            }

            // Target effects run after the freeze has stopped and are skipped entirely if any
            // earlier wait was interrupted.
            foreach (var t in TargetEffects(i.isInterrrapted, skillInstance, performerCard, targetCardIds, battleSimContext, isFullScreenSkill))
            {
                yield return t;
            }
        }
    }
}
