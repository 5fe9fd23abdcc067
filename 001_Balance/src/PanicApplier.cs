/*
 * Panic pushes the card backward by ev.value, limited so it stays on the battlefield. It then
 * locks the card's attacks for ev.ticks and shows a popup.
 */
using System.Collections.Generic;
using static Balance.GameSettings.VisualSettings;

public class PanicApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyPanicEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);
        Vector targetCardPosition = new Vector(targetCard.battleFieldPosition.position.x,
            targetCard.battleFieldPosition.position.y);
        var currentOffset = ev.value;
        var cardWidth = B.battleSettings.GetHeroWidth(targetCard.cardInstance.card.scale, targetCard.IsBoss);
        // Gives the room between the card's rear side and the field boundary. Player cards retreat
        // toward lower x, other cards toward higher x. Example: a field width of 20, a player card
        // at x = -5 and a card width of 4 give 10 - 5 - 2 = 3.
        var edge = targetCard.IsPlayerCard
            ? (float)(B.battleSettings.battleFieldWidth / 2 + targetCard.battleFieldPosition.position.x - cardWidth / 2)
            : (float)(B.battleSettings.battleFieldWidth / 2 - targetCard.battleFieldPosition.position.x - cardWidth / 2);
        // Limits the push to the boundary room computed above. Under Mathf.Clamp, a negative
        // ev.value becomes 0.
        var offset = UnityEngine.Mathf.Clamp((float)currentOffset, 0, edge);
        var toPosition = new Vector(offset, 0);
        // The position and clamp are computed before this check, but an unreachable card gets no
        // move, no lock and no popup.
        if (targetCard.IsReachable)
        {
            targetCard.LockAttack.Add(ev);
            var moveTargetCardEvent = new MoveCardEvent();
            moveTargetCardEvent.cardId = targetCard.id;
            // Subtracting for player cards and adding for the others matches the sides used when
            // computing edge.
            moveTargetCardEvent.toPosition = targetCard.IsPlayerCard
                ? targetCardPosition - toPosition
                : targetCardPosition + toPosition;
            moveTargetCardEvent.lookForward = false;
            moveTargetCardEvent.instantly = false;
            yield return moveTargetCardEvent;

            var showPopupTextEvent = new ShowPopupTextEvent();
            showPopupTextEvent.targetCardId = ev.targetCardId;
            showPopupTextEvent.textType = BattleTextType.Panic;
            showPopupTextEvent.text = LC.T("battle_panic");
            yield return showPopupTextEvent;

            yield return Wait(ev.ticks);
            // Only the attack lock is released; the card stays at the position it was pushed to.
            targetCard.LockAttack.Remove(ev);
        }
    }
}
