/*
 * Pushes apart cards on the same side that overlap while standing still. From game start the
 * handler loops without end, one pass per simulation step, nudging overlapping cards apart along
 * y.
 */
using System;
using System.Collections.Generic;
using Balance;

public class CardCollideHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
    {
        // The first step is skipped, so separation begins on the step after GameStartEvent.
        yield return null;

        while (true)
        {
            var playerCards = this.SimContext.playerCards.Alive().FindAll(x => x.IsMoving == false);
            UpdateIntersections(playerCards);
            var enemyCards = this.SimContext.enemyCards.Alive().FindAll(x => x.IsMoving == false);
            UpdateIntersections(enemyCards);
            yield return null;
        }
    }

    private void UpdateIntersections(List<BattleCard> cards)
    {
        foreach (var battleCard in cards)
        {
            foreach (var cardToCheck in cards)
            {
                // Each card moves at most once per step; the other card of the pair can move the
                // opposite way on its own turn.
                if (SeparateCards(battleCard, cardToCheck))
                    break;
            }
        }
    }

    private bool SeparateCards(BattleCard card, BattleCard other)
    {
        if (card == other)
            return false;
        if (card.battleFieldPosition.IsIntersect(other.battleFieldPosition.position))
        {
            double r = card.battleFieldPosition.position.y - other.battleFieldPosition.position.y;
            // Equal y gives r of 0, which pushes toward positive y; card y 2 against other y 5
            // gives r = -3 and moves the card down by a tenth of heroWalkSpeedY.
            if (r == 0.0) r = 1;
            card.battleFieldPosition.position.y += System.Math.Sign(r) * B.battleSettings.heroWalkSpeedY * 0.1;
            return true;
        }
        return false;
    }
}
