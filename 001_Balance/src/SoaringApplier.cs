/*
 * Soaring makes the card immune to melee attacks and locks its motion for ev.ticks. If an attack
 * with a nonzero projectile lifetime targets the card first, the wait ends early. The effect then
 * lasts until that projectile's lifetime runs out, after which the animation loop is switched off
 * and both entries are removed.
 */
using System.Collections.Generic;

public class SoaringApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplySoaringEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);
        
        if(!targetCard.IsReachable)
            yield break;

        targetCard.ImmuneMeleeAttack.Add(ev);
        targetCard.LockMotion.Add(ev);
        var waiter = Wait(ev.ticks);
        waiter.AddWaitInterruptor<AttackEvent>(evToCheck =>
            ev.targetCardId == evToCheck.targetCardId && evToCheck.projectileLifetimeTicks != 0);
        
        yield return waiter;
        
        if (waiter.IsInterrupted)
        {
            var attackEvent = waiter.InterruptedByEvent as AttackEvent;
            // Only the first such attack is handled; the immunity then holds for that projectile's
            // flight time instead of the remaining ticks.
            yield return Wait(attackEvent.projectileLifetimeTicks);
        }
        yield return new SkillActionsAnimator.AnimationLoop {id = ev.targetCardId, loop = false};
        targetCard.ImmuneMeleeAttack.Remove(ev);
        targetCard.LockMotion.Remove(ev);
    }
}
