/*
 * Marks each target with a status that lasts until it takes a set number of qualifying hits or
 * dies, and each such hit makes the target deal configured extra damage to itself. DoHandle first
 * emits one visual effect per target and stores a hit counter per target. It then repeats
 * one-second waits that are cut short by damage or death on a tracked target. It keeps updating
 * the two local dictionaries until no tracked target remains.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
	[Serializable]
	[InspectorDropdownName("Card/Additional Damage N Times")]
	public class AdditionalDamageNTimesAction : SkillAction, IAssetRefsEnumerator {
		/// <summary>
		/// Hits each target must take before the status ends. A value of 1 or less ends it on the
		/// first hit, and that hit still produces one self-damage event.
		/// </summary>
		public int counter;
		public ISkillContextValue physical;
		public ISkillContextValue magic;
		public bool blockTargetHealing;
		[SerializeField]
		protected AssetRef<BattleHeroEffect> applyEffect;

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			var countersHolder = new Dictionary<CardId, int>();
			var effectsHolder = new Dictionary<CardId, CommonEffectsAnimator.HeroEffectEvent>();
			foreach (BattleCard targetCard in context.targets) {
				countersHolder[targetCard.id] = counter;
				if (blockTargetHealing) {
					targetCard.Cursed.Add(this);
				}
				var effect = new CommonEffectsAnimator.HeroEffectEvent {
					targetId = targetCard.id,
					performerId = context.performerCardId,
					effect = applyEffect,
					disappearAfterSeconds = B.battleSettings.fightTimeSec
				};
				effectsHolder[targetCard.id] = effect;

				yield return effect;
			}

			int ticks = TickHelpers.SecondsToTicks(1);
			BattleWaitEvent waiter;
			while (countersHolder.Count > 0) {
				waiter = GetWaitEvent (ticks,false,context);
				waiter.AddWaitInterruptor<DeathEvent> (ev => countersHolder.ContainsKey (ev.targetCardId));
				// Only damage from another card with a positive physical or magic part counts. The
				// self-damage emitted below has the target as its own performer, so it never
				// counts toward the counter and cannot re-trigger this action.
				waiter.AddWaitInterruptor<DamageEvent> (ev => ev.performerCardId != ev.targetCardId && (ev.phys > 0 || ev.magic > 0) && countersHolder.ContainsKey (ev.targetCardId));
				yield return waiter;

				if (waiter.IsInterrupted) {
					if (waiter.InterruptedByEvent is DamageEvent) {
						var ev = waiter.InterruptedByEvent as DamageEvent;
						// Example with counter 3: hits one and two yield extra damage and leave
						// the status in place. Hit three drops the counter to 0, ends the effect
						// and lifts the heal block, and still yields its extra damage.
						countersHolder[ev.targetCardId] -= 1;
						if (countersHolder[ev.targetCardId] <= 0) {
							countersHolder.Remove (ev.targetCardId);
							effectsHolder [ev.targetCardId].isInterrupted = true;
							effectsHolder.Remove (ev.targetCardId);
							if (blockTargetHealing) {
								var card = context.simContext.GetBattleCard (ev.targetCardId);
								card.Cursed.Remove (this);
							}
						}
						yield return new DamageEvent {
							performerCardId = ev.targetCardId,
							targetCardId = ev.targetCardId,
							phys = physical == null ? 0 : (int)physical.GetValue(context),
							magic = magic == null ? 0 : (int)magic.GetValue(context),
							type = DamageType.Skill
						};
					} else if (waiter.InterruptedByEvent is DeathEvent) {
						var ev = waiter.InterruptedByEvent as DeathEvent;
						countersHolder.Remove (ev.targetCardId);
						effectsHolder [ev.targetCardId].isInterrupted = true;
						effectsHolder.Remove (ev.targetCardId);
						if (blockTargetHealing) {
							var card = context.simContext.GetBattleCard (ev.targetCardId);
							card.Cursed.Remove (this);
						}
					}
				}
			}
		}

		public void GetAssetRefs (ref List<AssetRef> assetRefs)
		{
			if (applyEffect != null) {
				assetRefs.Add (applyEffect);
			}
		}
	}
}
