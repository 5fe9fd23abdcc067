/*
 * Invisibility shows a popup, then keeps the event in the card's Invisible set for ev.ticks before
 * removing it. Unreachable cards are skipped.
 */
using System.Collections.Generic;
using static Balance.GameSettings.VisualSettings;

public class InvisibleApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyInvisibleEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if(!targetCard.IsReachable)
            yield break;

        var showPopupTextEvent = new ShowPopupTextEvent();
        showPopupTextEvent.targetCardId = ev.targetCardId;
        showPopupTextEvent.textType = BattleTextType.Invise;
        showPopupTextEvent.text = LC.T("battle_invise");
        yield return showPopupTextEvent;

        // The event object is the set entry, so each overlapping invisibility removes only its own
        // entry.
        targetCard.Invisible.Add(ev);
        yield return Wait(ev.ticks);
        targetCard.Invisible.Remove(ev);
    }
}
