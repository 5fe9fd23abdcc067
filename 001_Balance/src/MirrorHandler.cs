/*
 * Reflects part of each hit the target takes back to whoever dealt it, for ev.ticks. The handler
 * wakes on each received hit, reflects it, and resumes waiting with the ticks that are left.
 */
using System.Collections.Generic;

public class MirrorHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(EnableMirrorDamageEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        int ticks = ev.ticks;
        while (ticks > 0)
        {
            // Checked on each pass, so a dead card stops reflecting.
            if (targetCard.IsDead)
                yield break;
            
            var waiter = Wait(ticks);
            // Mirror damage is excluded so that two mirroring cards do not bounce a hit back and
            // forth.
            waiter.AddWaitInterruptor<OnRecieveDamageEvent>(evc => 
                ev.targetCardId == evc.targetCardId && evc.type != DamageType.Mirror);
            yield return waiter;

            ticks -= waiter.ElapsedTicks;

            if (waiter.IsInterrupted)
            {
                OnRecieveDamageEvent damage = waiter.InterruptedByEvent as OnRecieveDamageEvent;
                // Example: a value of 0.5 on 15 magic damage gives 7.5, which the int cast
                // truncates to 7.
                int magic = (int) (ev.value * damage.magic);
                int phys = (int) (ev.value * damage.phys);
                if (magic != 0 || phys != 0)
                {
                    var damageEvent = new DamageEvent();
                    // Performer and target are swapped so the reflected hit lands on the original
                    // attacker.
                    damageEvent.performerCardId = damage.targetCardId;
                    damageEvent.targetCardId = damage.performerCardId;
                    damageEvent.magic = magic;
                    damageEvent.phys = phys;
                    damageEvent.type = DamageType.Mirror;
                    yield return damageEvent;
                }
            }
        }
    }
}
