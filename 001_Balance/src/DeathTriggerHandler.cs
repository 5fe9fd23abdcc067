/*
 * Fires the OnDeath trigger on each card in allCards, passing the dead card's id as the target.
 */
using System.Collections.Generic;

public class DeathTriggerHandler : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DeathEvent ev)
	{
		foreach (BattleCard card in SimContext.allCards) 
			card.OnTrigger (Balance.SkillCastTrigger.OnDeath, SimContext, ev.targetCardId, ev);

		yield break;
	}
}
