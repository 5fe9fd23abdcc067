/*
 * Marks each target so that, for a set number of applied damage events, every hit it receives is
 * answered by a heal on itself; death also clears the mark. DoHandle emits one visual effect per
 * target and stores a hit counter for each. It then repeats one-second waits, interrupted by
 * applied damage or death on a tracked target, until no tracked target remains.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
	[Serializable]
	[InspectorDropdownName("Card/Damage To Heal")]
	public class DamageToHealAction : SkillAction, IAssetRefsEnumerator {
		public int counter;
		public ISkillContextValue heal;
		[SerializeField]
		protected AssetRef<BattleHeroEffect> applyEffect;

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			var countersHolder = new Dictionary<CardId, int>();
			var effectsHolder = new Dictionary<CardId, CommonEffectsAnimator.HeroEffectEvent>();
			foreach (BattleCard targetCard in context.targets) {
				countersHolder[targetCard.id] = counter;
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
				// Matches on the damage event's origin target, so applied damage of any source or
				// amount counts. The heal emitted below is a different event type, so it cannot
				// feed back into this counter.
				waiter.AddWaitInterruptor<ApplyDamageEvent> (ev => countersHolder.ContainsKey (ev.origin.targetCardId));
				yield return waiter;

				if (waiter.IsInterrupted) {
					if (waiter.InterruptedByEvent is ApplyDamageEvent) {
						var ev = waiter.InterruptedByEvent as ApplyDamageEvent;
						countersHolder[ev.origin.targetCardId] -= 1;
						if (countersHolder[ev.origin.targetCardId] <= 0) {
							countersHolder.Remove (ev.origin.targetCardId);
							effectsHolder [ev.origin.targetCardId].isInterrupted = true;
							effectsHolder.Remove (ev.origin.targetCardId);
						}
						// The heal amount is evaluated from the action's context on every hit and
						// does not depend on the damage taken.
						yield return new ApplyHealEvent {
							performerCardId = ev.origin.targetCardId,
							targetCardId = ev.origin.targetCardId,
							value = heal == null ? 0 : heal.GetValue(context)
						};
					} else if (waiter.InterruptedByEvent is DeathEvent) {
						var ev = waiter.InterruptedByEvent as DeathEvent;
						countersHolder.Remove (ev.targetCardId);
						effectsHolder [ev.targetCardId].isInterrupted = true;
						effectsHolder.Remove (ev.targetCardId);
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
