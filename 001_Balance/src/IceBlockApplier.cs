/*
 * Turns an ice block into an ApplyFreezeEvent with the same performer, target, ticks and value, so
 * FreezeApplier carries out the freeze itself.
 */
using System.Collections.Generic;

public class IceBlockApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyIceBlockEvent ev)
    {
        var freezeEvent = new ApplyFreezeEvent();
        freezeEvent.performerCardId = ev.performerCardId;
        freezeEvent.targetCardId = ev.targetCardId;
        freezeEvent.ticks = ev.ticks;
        freezeEvent.value = ev.value;
        yield return freezeEvent;
    }
}
