/*
 * Fear locks a card's movement for a set number of ticks. The event object itself is added as the
 * lock entry, a popup is shown, and after the wait that same entry is removed, so overlapping
 * fears each release only their own lock.
 */
using System.Collections.Generic;
using static Balance.GameSettings.VisualSettings;

public class FearApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyFearEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        // An unreachable target gets neither the lock nor the popup.
        if (!targetCard.IsReachable)
            yield break;

        targetCard.LockMotion.Add(ev);

        var showPopupTextEvent = new ShowPopupTextEvent();
        showPopupTextEvent.targetCardId = ev.targetCardId;
        showPopupTextEvent.textType = BattleTextType.Fear;
        showPopupTextEvent.text = LC.T("battle_fear");
        yield return showPopupTextEvent;

        yield return Wait(ev.ticks);
        targetCard.LockMotion.Remove(ev);
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(AOEFearEvent ev)
    {
        BattleCard targetCard;
        // Every listed target is locked, but the popup below is shown only over ev.targetCardId.
        foreach (var targetCardId in ev.targetsCardIds)
        {
            targetCard = SimContext.GetBattleCard(targetCardId);
            targetCard.LockMotion.Add(ev);
        }

        var showPopupTextEvent = new ShowPopupTextEvent();
        showPopupTextEvent.targetCardId = ev.targetCardId;
        showPopupTextEvent.textType = BattleTextType.Fear;
        showPopupTextEvent.text = LC.T("battle_fear");
        yield return showPopupTextEvent;

        yield return Wait(ev.ticks);
        // Cards are looked up again after the wait so each one drops the entry keyed by this
        // event.
        foreach (var targetCardId in ev.targetsCardIds)
        {
            targetCard = SimContext.GetBattleCard(targetCardId);
            targetCard.LockMotion.Remove(ev);
        }
    }
}
