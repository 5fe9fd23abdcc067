/*
 * Turns one projectile or melee skill activation into an ordered stream of battle events.
 * DoPerformSkill waits out the cast delay, switches attack state or hides the attack animation
 * when the skill asks for it, then emits one shot per entry in the target list. Melee shots wait
 * and apply effects inline, while other shots launch a detached projectile whose ProjectileContext
 * yields the effects later. Resume waits recorded per shot are replayed in ascending tick order,
 * then the earlier state changes are reversed and SkillDoneEvent ends the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FullInspector;
using UnityEngine;

namespace Balance
{
    [Serializable]
    public class ProjectileSkillPerformer : SkillPerformer
    {
        /// <summary>
        /// A pending animation resume: after waiting ticks, a ResumeAnimationEvent is emitted for
        /// card.
        /// </summary>
        private class WaitBattleAnimation
        {
            public int ticks;
            public CardId card;
        }

        /// <summary>
        /// Travels with LaunchDetachedProjectileEvent so the projectile can produce its effects
        /// later; in this file it is built only with the main target as targetCardId.
        /// </summary>
        private class ProjectileContext : IDetachedProjectileContext
        {
            public BattleSimContext context;
            public NetworkProtocol.Cards.SkillInstance skillInstance;
            public CardId performerCardId;
            public CardId targetCardId;

            public bool IsFinished { get; set; }

            /// <summary>
            /// Lazily yields one event per skill parameter, in parameter order, each built for the
            /// same performer and target.
            /// </summary>
            public IEnumerable<BattleEvent> GenerateTargetEffects()
            {
                foreach (SkillParam p in skillInstance.skill.parameters)
                {
                    yield return p.GenerateEvent(context, performerCardId, targetCardId, skillInstance);
                }
            }
        }

        [SerializeField]
        protected ProjectileDetails projectile;
        public List<int> arrowsDelayDelta;

        /// <summary>
        /// Adds the prefab only when the projectile reference converts to true, so a skill without
        /// projectile details preloads nothing.
        /// </summary>
        public override void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
        {
            if (projectile)
            {
                assetRefs.Add(projectile.prefab);
            }
        }

        protected override IEnumerable<BattleEvent> DoPerformSkill(NetworkProtocol.Cards.SkillInstance skillInstance,
            BattleCard performerCard, SkillActivationParams activationParams, BattleSimContext battleSimContext,
            bool isFullScreenSkill)
        {
            CardId[] target = activationParams.Targets;
            CardId performer = activationParams.Performer;

            // Needs at least one target; an empty Targets array throws when the sequence is first
            // enumerated.
            CardId mainTarget = target[0];
            HashSet<CardId> effectedTargets = new HashSet<CardId>();

            bool waitAnimStart = false;

            int appearTicks = 0;
            // Animation-based appearing skills delay each shot by three seconds, unless
            // arrowsDelayDelta replaces that delay below.
            if (IsAnimationBasedAppearingSkill)
            {
                appearTicks = TickHelpers.SecondsToTicks(3);
            }

            if (skillInstance.CastDelayTime > 0)
            {
                yield return GetWait(performer, skillInstance.CastDelayTime);
            }

            // waitAnimStart records the attack-state switch so that ChangeDefenseStateEvent
            // reverses it after all shots.
            if (skillInstance.skill.NeedsWaitForShotAnimationToFinish)
            {
                waitAnimStart = true;
                yield return new ChangeAttackStateEvent();
            }

            if (isFullScreenSkill)
            {
                yield return GetWait(performer, B.battleSettings.skillChangeAnimDuration);
                yield return new HiddenAttackAnimationEvent
                {
                    caster = performer,
                };
            }

            List<WaitBattleAnimation> waitBattleAnims = new List<WaitBattleAnimation>();

            int targetsCount = target.Length;
            CardId[] array;
            for (int num = 0; num < target.Length; num++)
            {
                // A non-empty arrowsDelayDelta replaces the appear delay for each shot with the
                // seconds GetCircular returns for this shot index.
                if (arrowsDelayDelta.Count != 0)
                {
                    appearTicks = TickHelpers.SecondsToTicks(arrowsDelayDelta.GetCircular(num));
                }

                // Only the last target's membership decides effectTargets. With targets A, B, C,
                // the first shot adds all three and C is new, so effectTargets is the whole array;
                // on the second shot C is already in the set, so it is null. With distinct
                // targets, only the first shot carries effect targets.
                CardId[] effectTargets = null;
                array = target;
                foreach (CardId a in array)
                {
                    if (!effectedTargets.Contains(a))
                    {
                        effectedTargets.Add(a);
                        effectTargets = array;
                    }
                    else
                    {
                        effectTargets = null;
                    }
                }

                array = effectTargets;

                // Shot time scales with the number of targets: a 10-tick delay and 3 targets give
                // 30 ticks for every shot. The custom activation time can only shorten this,
                // adding the delay beyond BaseTickInt to the activation ticks.
                int actualTicksForShoot = (int) projectile.delay.ticks * targetsCount;
                if (projectile.useCustomBattleAppearActivationTime)
                {
                    actualTicksForShoot = Mathf.Min(projectile.battleAppearanceActivationTime.ticks +
                                                    (projectile.delay.ticks - TickHelpers.BaseTickInt), actualTicksForShoot);
                }

                // Melee shots record the resume wait without the appear delay, but themselves wait
                // appear plus shot ticks before applying effects to array.
                if (projectile.type == NetworkProtocol.SkillAttackType.Melee)
                {
                    waitBattleAnims.Add(new WaitBattleAnimation
                    {
                        ticks = actualTicksForShoot,
                        card = performer,
                    });
                    yield return GetWait(performer, appearTicks + actualTicksForShoot);
                    foreach (BattleEvent ev in GenerateTargetEffects(array, skillInstance))
                    {
                        yield return ev;
                    }
                }
                else
                {
                    // Ranged shots do not wait here; the appear delay travels with the launch
                    // event and is included in the resume wait.
                    waitBattleAnims.Add(new WaitBattleAnimation
                    {
                        ticks = appearTicks + actualTicksForShoot,
                        card = performer,
                    });
                    var ev = new LaunchDetachedProjectileEvent
                    {
                        performer = performer,
                        target = mainTarget,
                        projectile = projectile,
                        fullscreenAppearanceIndex = num,
                        detachedProjectileContext = new ProjectileContext
                        {
                            context = battleSimContext,
                            skillInstance = skillInstance,
                            performerCardId = performer,
                            targetCardId = mainTarget,
                        },
                        affectTargets = array,
                        battleAppearDelay = appearTicks,
                    };
                    yield return ev;
                }
            }

            // Sorting puts the earliest resume first, so ResumeAnimationEvents come out in
            // ascending tick order whatever the shot order was.
            waitBattleAnims.Sort((x, y) => x.ticks - y.ticks);
            foreach (var wait in waitBattleAnims)
            {
                yield return GetWait(wait.card, wait.ticks);
                yield return new ResumeAnimationEvent
                {
                    card = wait.card,
                };
            }

            if (isFullScreenSkill)
            {
                yield return new VisibleAttackAnimationEvent
                {
                    caster = performer
                };
            }

            if (waitAnimStart)
            {
                yield return new ChangeDefenseStateEvent();
            }

            yield return new SkillDoneEvent
            {
                cardId = performer,
                skillId = skillInstance.id
            };
        }
    }
}
