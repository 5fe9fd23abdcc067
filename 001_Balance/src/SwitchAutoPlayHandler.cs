/*
 * Copies the event's enabled flag into the simulation's autoUseSkill setting.
 */
using System.Collections.Generic;

public class SwitchAutoPlayHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(SwitchAutoPlayEvent ev)
    {
        SimContext.autoUseSkill = ev.enabled;
        yield break;
    }
}
