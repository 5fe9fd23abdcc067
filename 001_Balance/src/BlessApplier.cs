/*
 * Both handlers add ev.value to the target's manual skill manaRateCoeff for ev.ticks and then take
 * it off again. Unreachable cards and cards without a manual skill are skipped.
 */
using System.Collections.Generic;

public class BlessApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BlessEvent ev)
	{
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }

        var battleSkill = targetCard.manualSkill;
        if (battleSkill == null)
        {
            yield break;
        }

        battleSkill.manaRateCoeff += ev.value;
		var waiter = Wait(ev.ticks);
		yield return waiter;
        // Subtracting the same amount, rather than resetting the coefficient, leaves any other
        // overlapping boosts in place.
        battleSkill.manaRateCoeff -= ev.value;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ChangeManaRateEvent ev)
	{
	    var targetCard = SimContext.GetBattleCard(ev.targetCardId);
	    if (!targetCard.IsReachable)
	    {
	        yield break;
	    }

	    var battleSkill = targetCard.manualSkill;
        if (battleSkill == null)
        {
            yield break;
        }

        battleSkill.manaRateCoeff += ev.value;
		var waiter = Wait(ev.ticks);
		yield return waiter;
        battleSkill.manaRateCoeff -= ev.value;

	}
}
