/*
 * When a hero view is created, every card in allCards gets an OnSummon trigger with the new card's
 * id.
 */
using System.Collections.Generic;

public class SummonTriggerHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(CreateHeroViewEvent ev)
    {
        foreach (var c in SimContext.allCards)
            c.OnTrigger(Balance.SkillCastTrigger.OnSummon, SimContext, ev.cardId, ev);

        yield break;
    }
}
