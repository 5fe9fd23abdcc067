/*
 * Loops for one card from CardStartFightEvent until the card dies, yielding null between passes.
 * It waits while the card is moving and orders nothing while timescale is zero or the card cannot
 * auto-attack. If the nearest rival is in reach and the card is outside, the card walks just
 * inside its own side's edge; otherwise it walks toward the nearest rival.
 */
using System.Collections.Generic;
using System.Linq;

public class CardToRivalMover : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(CardStartFightEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.cardId);
		while (!card.IsDead)
		{
			while (card.IsMoving)
			{
				// New move orders go out only after the current move has finished.
				yield return null;
			}

			var aliveRivals = SimContext.GetRivals(card).Attackable();
			if (aliveRivals.Count == 0)
			{
				yield return null;
				continue;
			}

			var canReachRival = false;
			var target = aliveRivals.FindMin(x => (x.battleFieldPosition.position -
			                                       card.battleFieldPosition.position)
				.sqrMagnitude);
			if (card.CanReach(target))
			{
				canReachRival = true;
			}

			if (SimContext.timescale > 0.0 && card.CanAutoAttack)
			{
				if (canReachRival)
				{
					if (card.IsOutside)
					{
						yield return new MoveCardEvent
							{
								cardId = ev.cardId,
								toPosition = new Vector((card.battleFieldPosition.line <= 0 ? -1 : 1) *
								                        (B.battleSettings.battleFieldWidth / 2 - 1),
									card.battleFieldPosition.position.y),
							};
					}
				}
				else
				{
					yield return new MoveCardToNearestRivalEvent
						{
							cardId = ev.cardId
						};
				}
			}

            yield return null;
        }
    }
}
