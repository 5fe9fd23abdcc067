/*
 * Defines movement events and moves cards over the battlefield tick by tick. A MoveCardEvent
 * either teleports a card or walks it toward a point. A MoveCardToNearestRivalEvent walks the card
 * toward the closest attackable rival until one is in reach, and an ApplyMoveCardForcedEvent
 * drives a forced slide along x. Each loop waits one tick, recomputes speed, advances the position
 * and stops on arrival, on LockMotion or on interruption. Vertical steps also shove overlapping
 * allies along.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Math;

public class MoveCardEvent : BattleEvent<MoveCardEvent>
{
    public CardId cardId;
    public Vector toPosition;

    public bool lookForward = false;
    public bool instantly = false;
}

public class MoveCardStartEvent : BattleEvent<MoveCardStartEvent>
{
    public CardId cardId;
}

public class MoveCardStopEvent : BattleEvent<MoveCardStopEvent>
{
    public CardId cardId;
}

public class ApplyMoveCardForcedEvent : BattleEvent<ApplyMoveCardForcedEvent>
{
    public CardId targetCardId;
    public int linesPerSecond;
    public double toLine;
    public CardId toTarget;
}

public class MoveCardToNearestRivalEvent : BattleEvent<MoveCardToNearestRivalEvent>
{
	public CardId cardId;
}

public class CardMover : BattleEventHandler
{
    public class MoveWaitEvent : BattleWaitEvent
    {
        /// <summary>
        /// True unless a SkillAnimationEvent cut the wait short, so a skill animation takes the
        /// place of the stop event.
        /// </summary>
        public bool stopWithAnimation =>
            InterruptedByEvent is null || InterruptedByEvent is SkillAnimationEvent == false;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MoveCardEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.cardId);
        if (ev.instantly)
        {
            // Instant moves set position and facing, zero the speed and send no start or stop
            // events.
            card.battleFieldPosition.position = ev.toPosition;
            card.battleFieldPosition.speed = new Vector(0, 0);
            card.battleFieldPosition.lookForward = ev.lookForward;
            yield break;
        }

        UpdateSpeed(card, ev.toPosition);

        // If the card is already at the target, no start event is sent.
        if (card.battleFieldPosition.speed == Vector.zero)
            yield break;

        yield return new MoveCardStartEvent
        {
            cardId = card.id
        };

        while (true)
        {
            var waiter = WaitWithMoveInteraption(card);
            yield return waiter;
            // Speed is recomputed before each step, and the step uses the waiter's ElapsedTicks as
            // the elapsed time.
            UpdateSpeed(card, ev.toPosition);
            UpdatePositionEvent(card, waiter.ElapsedTicks, ev.toPosition);
            // Arrival shows up as zero speed, because UpdatePositionEvent zeroes an axis when the
            // card would overshoot.
            if (card.LockMotion || waiter.IsInterrupted || card.battleFieldPosition.speed == Vector.zero)
            {
                card.battleFieldPosition.speed = Vector.zero;
                if (waiter.stopWithAnimation)
                    yield return new MoveCardStopEvent
                    {
                        cardId = card.id
                    };
                break;
            }
        }
    }

    void UpdateSpeed(BattleCard card, Vector toPosition)
    {
        var distance = toPosition - card.battleFieldPosition.position;
        // WalkSpeed is split by the sum of the absolute distances, so |x|+|y| of the speed equals
        // WalkSpeed. For example, WalkSpeed 6 and distance (3,-1) give speed (4.5,-1.5).
        card.battleFieldPosition.speed = distance == Vector.zero
            ? Vector.zero
            : new Vector(card.WalkSpeed * distance.x / (Abs(distance.x) + Abs(distance.y)),
                card.WalkSpeed * distance.y / (Abs(distance.x) + Abs(distance.y)));
    }

	[SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MoveCardToNearestRivalEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.cardId);
        // When there are no rivals or one is already in reach, the speed is zero and the handler
        // returns before any start event.
        var toPos = UpdateSpeedToRival(card);
        if (card.battleFieldPosition.speed == Vector.zero)
        {
            yield break;
        }

        if (toPos != card.battleFieldPosition.position)
        {
            yield return new MoveCardStartEvent
            {
                cardId = card.id
            };
        }

        while (true)
        {
            var waiter = WaitWithMoveInteraption(card);
            yield return waiter;
            // The target is recomputed every tick, so the card follows a rival that moves.
            var toPosition = UpdateSpeedToRival(card);
            if (toPosition != card.battleFieldPosition.position)
            {
                UpdatePositionEvent(card, waiter.ElapsedTicks, toPosition);
            }

            if (card.LockMotion || waiter.IsInterrupted || card.battleFieldPosition.speed == Vector.zero)
            {
                card.battleFieldPosition.speed = Vector.zero;
                if (waiter.stopWithAnimation)
                    yield return new MoveCardStopEvent
                    {
                        cardId = card.id
                    };
                break;
            }
        }
    }

    Vector UpdateSpeedToRival(BattleCard card)
    {
        var rivals = SimContext.GetRivals(card).Attackable();

        // If any attackable rival is already reachable, the card stands still and its own position
        // comes back.
        if (rivals.Count == 0 || rivals.Find(x => card.CanReach(x)) != null)
        {
            card.battleFieldPosition.speed = Vector.zero;
            return card.battleFieldPosition.position;

        }

        var point = rivals.FindMin(x => (x.battleFieldPosition.position - card.battleFieldPosition.position).sqrMagnitude);
        var distance = point.battleFieldPosition.position - card.battleFieldPosition.position;
        // The x gap is shrunk by both half-widths and clamped at zero, so the card aims to touch
        // the rival. For example, x 0 to x 5 with half-widths 1 and 1 leaves a gap of 3.
        distance.x = Sign(distance.x) *
                     MathfExt.ClampToZero(Abs(distance.x) -
                                          (card.battleFieldPosition.halfWidth + point.battleFieldPosition.halfWidth));

        // The card moves vertically only once the x gap has closed.
        if (distance.x != 0)
        {
            distance.y = 0;
        }

        // Speed depends only on direction: WalkSpeed on x and heroWalkSpeedY on y.
        card.battleFieldPosition.speed = new Vector(
            card.WalkSpeed * Sign(distance.x),
            B.battleSettings.heroWalkSpeedY * Sign(distance.y));

        var newPosition = point.battleFieldPosition.position;

        // The returned point is the rival's position with x held within half the field width, less
        // the card's half-width.
        newPosition.x = MathfExt.Clamp(newPosition.x,
            -B.battleSettings.battleFieldWidth / 2 + card.battleFieldPosition.halfWidth,
            B.battleSettings.battleFieldWidth / 2 - card.battleFieldPosition.halfWidth);

        return newPosition;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyMoveCardForcedEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.targetCardId);
        while (true)
        {
            // The forced slide advances one tick at a time; an instant MoveCardEvent for the same
            // card ends this handler.
            var waiter = Wait(1);
            waiter.AddHandlerTerminator<MoveCardEvent>(evc =>
                evc.instantly && evc.cardId == ev.targetCardId);
            yield return waiter;

            var toPosition = new Vector(ev.toLine,
                card.battleFieldPosition.position.y);
            var distance = toPosition - card.battleFieldPosition.position;
            if (distance == Vector.zero)
            {
                card.battleFieldPosition.speed = Vector.zero;
            }
            else
            {
                // Speed is set to (linesPerSecond, 0), and facing is left unchanged by passing
                // false.
                card.battleFieldPosition.speed = new Vector(ev.linesPerSecond, 0);
                UpdatePositionEvent(card, waiter.ElapsedTicks, toPosition, false);
            }

            if (card.LockMotion || waiter.IsInterrupted || card.battleFieldPosition.speed == Vector.zero)
            {
                card.battleFieldPosition.speed = Vector.zero;
                break;
            }
        }
    }

    MoveWaitEvent WaitWithMoveInteraption(BattleCard card)
    {
        var id = card.id;
        var waiter = new MoveWaitEvent { WaitTicks = 1 };
        // A new move for the same card ends this handler, while a skill animation or stun on it
        // interrupts the wait and stops the loop through IsInterrupted.
        waiter.AddHandlerTerminator<MoveCardStartEvent>(evc => evc.cardId == id);
        waiter.AddHandlerTerminator<MoveCardEvent>(evc => evc.cardId == id);
        waiter.AddWaitInterruptor<SkillAnimationEvent>(evc => evc.cardId == id);
        waiter.AddWaitInterruptor<ApplyStunEvent>(evc => evc.targetCardId == id);
        return waiter;
    }

    void UpdatePositionEvent(BattleCard card, int ticks, Vector toPosition, bool updateLookForward = true)
    {
        // Speed is scaled by ticks/1000, so speed 4 over 250 ticks moves 1 unit.
        var newPosition = card.battleFieldPosition.position + card.battleFieldPosition.speed * ticks / 1000;

        if (card.battleFieldPosition.speed.x != 0)
        {
            var sign = Math.Sign(card.battleFieldPosition.speed.x);
            // Passing the target on an axis snaps the card to it and zeroes that axis speed;
            // facing is then left as it was.
            if (sign * newPosition.x > sign * toPosition.x)
            {
                updateLookForward = false;
                newPosition.x = toPosition.x;
                card.battleFieldPosition.speed.x = 0;
            }
        }

        if (card.battleFieldPosition.speed.y != 0)
        {
            var sign = Math.Sign(card.battleFieldPosition.speed.y);
            if (sign * newPosition.y > sign * toPosition.y)
            {
                newPosition.y = toPosition.y;
                card.battleFieldPosition.speed.y = 0;
            }
        }

        if (updateLookForward && card.battleFieldPosition.position.x != newPosition.x)
        {
            card.battleFieldPosition.lookForward = newPosition.x > card.battleFieldPosition.position.x;
        }

        // deltaY has to be taken before position is overwritten.
        var deltaY = newPosition.y - card.battleFieldPosition.position.y;

        card.battleFieldPosition.position = newPosition;

        if (deltaY != 0)
        {
            ClampPositionY(card, deltaY);
        }
    }

    void ClampPositionY(BattleCard card, double dY)
    {
        // Starting from the moved card, the first ally that overlaps it is shifted by the same dY,
        // and that ally can then push the next one in turn. Each card is removed from the list
        // once it has moved, so no card moves twice.
        var allies = SimContext.GetAllies(card).Alive();
        allies.Remove(card);

        var ally = GetIntersectCards(card, allies);
        while (ally != null)
        {
            allies.Remove(ally);
            ally.battleFieldPosition.position.y += dY;
            ally = GetIntersectCards(ally, allies);
        }
    }

    BattleCard GetIntersectCards(BattleCard card, List<BattleCard> cards)
    {
        foreach (var c in cards)
        {
            // Overlap is tested against the other card's position point only, and the first match
            // in list order wins.
            if (c.battleFieldPosition.IsIntersect(card.battleFieldPosition.position))
            {
                return c;
            }
        }

        return null;
    }
}
