using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Puts the cards on the field when the game starts and lets each one fight: the player's side
/// stands at the left edge, the enemies at the right edge, and the cards of one range (one line)
/// are spread over the field's height around heightOffset, melee and long above, middle below.
/// </summary>
public class InitialCardArranger : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
	{
		yield return new ArrangeCardsAtInitPosition
		{
			cardIds = SimContext.playerCards.Select(c => c.id).ToList(),
			initPositionMode = ArrangeCardsAtInitPosition.InitPositionMode.LeftSide,
		};
		yield return new ArrangeCardsAtInitPosition
		{
			cardIds = SimContext.enemyCards.Select(c => c.id).ToList(),
			initPositionMode = ArrangeCardsAtInitPosition.InitPositionMode.RightSide,
		};
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ArrangeCardsAtInitPosition ev)
	{
		for (var index = 0; index < ev.cardIds.Count; index++)
		{
			yield return new InitialCardMoveEvent
			{
				cardId = ev.cardIds[index],
				cardInitPositionIndex = index,
				initPositionMode = ev.initPositionMode,
				moveToStartPosition = ev.moveToStartPosition,
			};
		}
	}

	/// <summary>
	/// OnField puts the card on the middle line.
	/// </summary>
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(InitialCardMoveEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.cardId);
		var side = ev.initPositionMode == ArrangeCardsAtInitPosition.InitPositionMode.LeftSide ? -1
			: ev.initPositionMode == ArrangeCardsAtInitPosition.InitPositionMode.RightSide ? 1 : 0;

		// Cards of one line are centered on the line, one card height (plus a fifth) apart.
		var count = SimContext.GetCardsCountOnSameLine(card);
		var order = SimContext.GetCardOrderInLine(card);
		var y = (order - (count - 1) / 2.0) * B.battleSettings.cardHeight * 1.2
			+ B.battleSettings.heightOffset * (card.cardInstance.card.range != Balance.Range.Middle ? 1 : -1);

		yield return new MoveCardEvent
		{
			cardId = ev.cardId,
			toPosition = new Vector(side * (B.battleSettings.battleFieldWidth / 2 - 1 - card.battleFieldPosition.halfWidth), y),
			lookForward = side < 0,
			instantly = true,
		};
		yield return new CardStartFightEvent { cardId = ev.cardId };
	}
}
