/*
 * Resolves one auto attack. It waits out the wind-up, launches a projectile and waits for its
 * flight if the attack has one, then emits the damage. The attacker's InAutoAttack flag is set
 * before the wind-up and cleared on each exit after that, whether the attack is cut short or
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageInflictor : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(AttackEvent ev)
	{
		BattleCard targetCard = SimContext.GetBattleCard (ev.targetCardId);

		if (!targetCard.IsAttackable)
			yield break;

		// A melee-immune target ignores only attacks with no projectile flight time, so ranged
		// hits still go through.
		if ((bool) targetCard.ImmuneMeleeAttack && ev.projectileLifetimeTicks == 0)
			yield break;

		BattleCard attackerCard = SimContext.GetBattleCard (ev.attackerCardId);
		attackerCard.InAutoAttack = true;

		int waitTicks = ev.ticks;

		// The wind-up repeats until all of it has elapsed, because a wait may report fewer elapsed
		// ticks than were asked for. For example, 500 ticks with 300 elapsed leaves 200 for the
		// next wait.
		while(waitTicks > 0)
		{
			var waiter = Wait(waitTicks, SimContext.GetBattleCard (ev.attackerCardId));
			waiter.AddWaitInterruptor<ApplyStunEvent>(evc => evc.targetCardId == ev.attackerCardId);
			waiter.AddWaitInterruptor<ApplyFreezeEvent>(evc => evc.targetCardId == ev.attackerCardId);
			waiter.AddWaitInterruptor<DeathEvent>(evc => evc.targetCardId == ev.attackerCardId || evc.targetCardId == ev.targetCardId);
			waiter.AddWaitInterruptor<RemoveCardStartEvent>(evc => evc.targetCardId == ev.targetCardId);
			// If the attacker activates its manual skill, this handler is terminated, so the flag
			// must be cleared here, since the code after the wait will not run.
			waiter.AddHandlerTerminator<ActivateManualSkillEvent>(evc => {
				if(evc.cardId == ev.attackerCardId) 
				{
					attackerCard.InAutoAttack = false;
					return true;
				}
				return false;
			});

			yield return waiter;

			if(waiter.IsInterrupted)
			{
				attackerCard.InAutoAttack = false;
				yield break;
			}

			waitTicks = (waitTicks - waiter.ElapsedTicks).ClampToZero();
		}
			
		// If this is an attack with a projectile, then we launch the projectile first.
		if (ev.projectileLifetimeTicks > 0)
		{
			yield return new LaunchProjectileEvent
			{
				attackerCardId = ev.attackerCardId,
				targetCardId = ev.targetCardId,
				projectileLifetimeTicks = ev.projectileLifetimeTicks
			};
			
			// Wait for the projectile to reach the target.
			yield return Wait(ev.projectileLifetimeTicks, SimContext.GetBattleCard (ev.attackerCardId));
		}

		// A target that is no longer reachable after the flight takes no damage and gets no
		// OnDefence trigger, but the flag is still cleared below.
		if (targetCard.IsReachable) {
			// On Defence is triggered immediately before the target calculates the incoming damage.
			targetCard.OnTrigger (Balance.SkillCastTrigger.OnDefence, SimContext, ev.attackerCardId, ev);
			yield return new DamageEvent {
				phys = (int)ev.physicalAttack,
				magic = (int)ev.magicAttack,
				performerCardId = ev.attackerCardId,
				targetCardId = ev.targetCardId
			};
		}
		attackerCard.InAutoAttack = false;
	}
}
