/*
 * Changes a card's speed by scaling its SpeedModifier and reporting the new total in an
 * ApplySpeedChangeEvent. A timed change multiplies by ev.value, shows a slow or haste popup, and
 * divides the factor back out after ev.ticks. The hp-threshold variant loops: it applies its
 * factor when hp percent falls to values[0] or below, and removes it when hp rises back above
 * that.
 */
using System.Collections.Generic;
using static Balance.GameSettings.VisualSettings;
using UnityEngine;

public class SpeedChangeHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(SpeedChangeEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        targetCard.SpeedModifier *= ev.value;
        // A value below 1 is treated as a slowdown; 1 and above count as haste.
        if ( ev.value < 1.0 )
        {
            yield return new ShowPopupTextEvent
	                                  {
		                                  targetCardId = ev.targetCardId,
		                                  textType = BattleTextType.Slow,
		                                  text = LC.T("battle_slow")
	                                  };
        }
        else
        {
	        yield return new ShowPopupTextEvent
		                          {
			                          targetCardId = ev.targetCardId,
			                          textType = BattleTextType.Hastle,
			                          text = LC.T("battle_hastle")
		                          };
        }
        // The whole modifier is sent rather than ev.value, so the report reflects every change
        // active at once.
        yield return new ApplySpeedChangeEvent()
        {
            targetCardId = ev.targetCardId,
            value = targetCard.SpeedModifier,
        };
        yield return Wait(ev.ticks);
        targetCard.SpeedModifier /= ev.value;
        yield return new ApplySpeedChangeEvent()
        {
            targetCardId = ev.targetCardId,
            value = targetCard.SpeedModifier,
        };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(SpeedChangeCatEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);
        // The first entry of values is the hp percent at or below which the factor applies.
        var hpPercentToActivate = ev.values[0];

        while (true)
        {
            while (targetCard.stats.hpPercent > hpPercentToActivate)
            {
                // Yields until hp falls to the threshold, checking again on each resumption.
                yield return null;
            }

            // Death is checked only after hp falls to the threshold; a dead card ends the loop
            // there.
            if (targetCard.IsDead)
                yield break;

            targetCard.SpeedModifier *= ev.value;
            yield return new ApplySpeedChangeEvent
                                 {
                                     targetCardId = ev.targetCardId,
                                     value = targetCard.SpeedModifier,
                                 };

            while (targetCard.stats.hpPercent <= hpPercentToActivate)
            {
                yield return null;
            }

            targetCard.SpeedModifier /= ev.value;
            // The flag is set when the factor is first removed and is not cleared when the factor
            // is applied again.
            ev.isInterrupted = true;
            yield return new ApplySpeedChangeEvent
                                 {
                                     targetCardId = ev.targetCardId,
                                     value = targetCard.SpeedModifier,
                                 };
        }
    }
}
