/*
 * For a number of ticks, makes a card take back the damage it deals. Each time the card damages
 * another card, it receives the same physical and magic amounts as Mirror damage. The behaviour
 * class supplies an optional visual effect and its duration in seconds, and it reports the effect
 * asset through GetAssetRefs. The applier loops on interruptible waits until the window runs out,
 * the wait ends without interruption, or the card dies.
 */
using Balance;
using System.Collections.Generic;
using UnityEngine;

public class TargetDamageOnTargetAttackBehaviour : Balance.ISkillEventBehavour, IAssetRefsEnumerator {
	public double effectTime;
	public AssetRef<BattleHeroEffect> effect;

	/// <summary>
	/// An unset effect adds nothing to the list.
	/// </summary>
	public void GetAssetRefs(ref List<AssetRef> assetRefs) {
		if (effect != null) {
			assetRefs.Add(effect);
		}
	}
}

public class TargetDamageOnTargetAttackApplier : BattleEventHandler {
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(EnableTargetSelfDamageEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) {
			yield break;
		}

		int ticks = ev.ticks;
		while (ticks > 0) {
			OnRecieveDamageEvent damage = null;
			var waiter = Wait(ticks, targetCard);
			waiter.AddWaitInterruptor<OnRecieveDamageEvent>(evToCheck => {
				// The event is captured only when this card is the performer and another card is
				// the victim. The Mirror damage yielded below has this card as both performer and
				// target, so it cannot retrigger the loop.
				bool res = evToCheck.performerCardId == ev.targetCardId && evToCheck.targetCardId != ev.targetCardId;
				if (res) {
					damage = evToCheck;
				}
				return res;
			});
			waiter.AddWaitInterruptor<DeathEvent>(evToCheck => {
				return evToCheck.targetCardId == ev.targetCardId;
			});
			yield return waiter;

			// An uninterrupted wait means the whole remaining window passed.
			if (!waiter.IsInterrupted) {
				break;
			}

			if (targetCard.IsDead) {
				break;
			}

			// The elapsed ticks are subtracted and clamped at 0, so the while condition ends the
			// loop.
			ticks -= waiter.ElapsedTicks;
			ticks = Mathf.Max(ticks, 0);

			// A wake-up from the death interruptor without captured damage and with the card still
			// alive just waits again over the shorter window.
			if (damage == null) {
				continue;
			}
			// A configured effect delays the reflected damage by effectTime, and that delay also
			// uses up the window.
			if (ev.behaviour != null && (ev.behaviour as TargetDamageOnTargetAttackBehaviour).effect != null) {
				TargetDamageOnTargetAttackBehaviour behaviour = ev.behaviour as TargetDamageOnTargetAttackBehaviour;
				CommonEffectsAnimator.HeroEffectEvent shadowEffectEvent = new CommonEffectsAnimator.HeroEffectEvent();
				shadowEffectEvent.targetId = ev.targetCardId;
				shadowEffectEvent.performerId = ev.performerCardId;
				shadowEffectEvent.effect = behaviour.effect;
				shadowEffectEvent.disappearAfterSeconds = (float)behaviour.effectTime;
				yield return shadowEffectEvent;
				var effectWaiter = Wait(TickHelpers.SecondsToTicks(behaviour.effectTime), targetCard);
				yield return effectWaiter;
				ticks -= effectWaiter.ElapsedTicks;
				ticks = Mathf.Max(ticks, 0);
			}
			var damageEv = new DamageEvent();
			damageEv.performerCardId = ev.targetCardId;
			damageEv.targetCardId = ev.targetCardId;
			damageEv.phys = damage.phys;
			damageEv.magic = damage.magic;
			// The reflected hit copies the received event's physical and magic values unchanged.
			damageEv.type = DamageType.Mirror;
			yield return damageEv;
		}
	}
}
