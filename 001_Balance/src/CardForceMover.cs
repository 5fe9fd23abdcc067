/*
 * Turns forced-movement effects into movement events. It either shifts the performer instantly or
 * issues an ApplyMoveCardForcedEvent, which CardMover then plays out at a fixed speed along x.
 * Each handler works out a target x line from the cards' positions, half-widths and side, and uses
 * SimContext.IsEnemy to pick the direction.
 */
using System.Collections.Generic;
using System.Linq;

public class CardForceMover : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MovePerformerInstantlyEvent ev)
    {
        // The performer jumps ev.value, cut to an int, along x and faces forward unless it is an
        // enemy; at x 3 with value 2.7 it lands on x 5.
        var card = SimContext.GetBattleCard(ev.performerCardId);
        yield return new MoveCardEvent
            {
                cardId = ev.performerCardId,
                toPosition = card.battleFieldPosition.position + new Vector2Int((int) ev.value, 0),
                lookForward = !SimContext.IsEnemy(card),
                instantly = true
            };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MoveCardForcedToFirstLineEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.targetCardId);
        var performer = SimContext.GetBattleCard(ev.performerCardId);
        // totalWidth is the contact distance, so the target is pulled up against the performer on
        // the side where it already stands. For example, performer x 0, card x -5 and half-widths
        // 1 and 1 give toLine -2.
        var totalWidth = card.battleFieldPosition.halfWidth + performer.battleFieldPosition.halfWidth;
        var toLine = performer.battleFieldPosition.position.x +
                     (performer.battleFieldPosition.position.x > card.battleFieldPosition.position.x
                         ? -totalWidth
                         : totalWidth);
        yield return new ApplyMoveCardForcedEvent
            {
                targetCardId = card.id,
                toLine = toLine,
                linesPerSecond = (int) ev.value,
            };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MoveCardForcedToRangeLineEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.targetCardId);
        yield return new ApplyMoveCardForcedEvent
            {
                targetCardId = card.id,
                toLine = GetTargetRangeLine(card),
                linesPerSecond = (int) ev.value,
            };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PushToBackEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.targetCardId);
        // Enemies are pushed toward +x and other cards toward -x by ev.value, clamped to the
        // battlefield width plus the card's half-width on either side.
        var toLine = MathfExt.Clamp(
            card.battleFieldPosition.position.x +
            (SimContext.IsEnemy(card) ? 1 : -1) * ev.value,
            -B.battleSettings.battleFieldWidth - card.battleFieldPosition.halfWidth,
            +B.battleSettings.battleFieldWidth + card.battleFieldPosition.halfWidth
        );
        var speed = B.gameSettings.battleSetings.pushBackHeroSpeed;
        // A first entry in ev.values, when present, replaces the configured push-back speed.
        if (ev.values != null && ev.values.Length > 0)
        {
            speed = (int) ev.values[0];
        }

        yield return new ApplyMoveCardForcedEvent
            {
                targetCardId = card.id,
                toLine = toLine,
                linesPerSecond = speed,
            };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PushToTargetEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);
        var performerCard = SimContext.GetBattleCard(ev.performerCardId);
        // The destination is the line that touches the target on the side chosen by the
        // performer's team.
        var toLine = targetCard.battleFieldPosition.line +
                     (SimContext.IsEnemy(performerCard) ? 1 : -1) * (
                         performerCard.battleFieldPosition.halfWidth + targetCard.battleFieldPosition.halfWidth);
        // Nothing is emitted while the target is moving; otherwise the performer teleports there
        // and keeps its y.
        if (!targetCard.IsMoving)
        {
            yield return new MoveCardEvent
                {
                    cardId = performerCard.id,
                    toPosition = new Vector(toLine, performerCard.battleFieldPosition.position.y),
                    lookForward = performerCard.id - targetCard.id < 0,
                    instantly = true
                };
        }
    }

    private int GetTargetRangeLine(BattleCard card)
    {
        var toLine = card.RangeLines;
        if (!SimContext.IsEnemy(card))
        {
            toLine *= -1;
        }

        return toLine;
    }
}
