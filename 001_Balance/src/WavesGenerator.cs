/*
 * Places both lineups at the start of a fight. GameStartEvent sets reserve and boss flags on every
 * lineup card. It then emits an arrange event per non-reserve card, followed by one
 * WaveInitialCardMoveEvent per card carrying its index in its side's list. The arrange handler
 * moves non-reserve cards, in range order, to fixed or random x positions. The initial-move
 * handler computes x from the index and hero width and y from the card's order in its line, and
 * moves the card instantly. FightFinishEvent only sets the stopped flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class WavesGenerator : BattleEventHandler
{
    private bool stopped;
    

    [SimEventHandler]
	public IEnumerable<BattleEvent> Handle(FightFinishEvent ev)
	{
		stopped = true;
		yield break;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
	{
		var main = B.cardSettings.Waves.main;
		var enemy = B.cardSettings.Waves.enemy;

		var mainHeroes = new List<CardId>();
		var enemyHeroes = new List<CardId>();

		// Reserve cards get their flags but stay out of the hero lists, so they receive no arrange
		// or move events and take no position index.
		foreach (var card in main.lineupCards)
		{
			var battleCard = SimContext.GetBattleCard(card.instanceId);
		    battleCard.IsReserved = card.isReserve;
		    if (!battleCard.IsReserved)
                mainHeroes.Add(card.instanceId);

            battleCard.IsBoss = card.isBoss;
		}

		foreach (var card in enemy.lineupCards)
		{
			var battleCard = SimContext.GetBattleCard(card.instanceId);
            battleCard.IsReserved = card.isReserve;
            if (!battleCard.IsReserved)
                enemyHeroes.Add(card.instanceId);

            battleCard.IsBoss = card.isBoss;
        }

        // The arrange handler below has no case for OffField or FarAway, so these per-card arrange
        // events produce no moves from it.
        foreach (var card in mainHeroes)
		{
			var arrangeEvent = new WaveArrangeCardsAtInitPosition();
			arrangeEvent.initPositionMode = WaveArrangeCardsAtInitPosition.InitPositionMode.OffField;
			arrangeEvent.cardIds.Add(card);

			yield return arrangeEvent;
		}

		foreach (var card in enemyHeroes)
		{
			var arrangeEvent = new WaveArrangeCardsAtInitPosition();
			arrangeEvent.initPositionMode = WaveArrangeCardsAtInitPosition.InitPositionMode.FarAway;
			arrangeEvent.cardIds.Add(card);

			yield return arrangeEvent;
		}

		// The index is the card's position in the non-reserve list; GetInitialLines uses it to
		// scale the x offset.
		for (var index = 0; index < mainHeroes.Count; index++)
		{
			var moveEvent = new WaveInitialCardMoveEvent();
			moveEvent.cardId = mainHeroes[index];
			moveEvent.cardInitPositionIndex = index;
			moveEvent.initPositionMode = WaveArrangeCardsAtInitPosition.InitPositionMode.LeftSide;

			yield return moveEvent;
		}

		for (var index = 0; index < enemyHeroes.Count; index++)
		{
			var moveEvent = new WaveInitialCardMoveEvent();
			moveEvent.cardId = enemyHeroes[index];
			moveEvent.cardInitPositionIndex = index;
			moveEvent.initPositionMode = WaveArrangeCardsAtInitPosition.InitPositionMode.RightSide;

			yield return moveEvent;
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(WaveArrangeCardsAtInitPosition ev)
	{
		List<BattleCard> cards = new List<BattleCard>();

		foreach (var cardId in ev.cardIds)
            cards.Add(SimContext.GetBattleCard(cardId));

		switch (ev.initPositionMode)
		{
		    case WaveArrangeCardsAtInitPosition.InitPositionMode.RightSide:
		        // All cards of one range land on the same point. x is the full field width plus
		        // the off-screen shift; y is +heightOffset, or -heightOffset for Middle range.
		        var sorted = cards.FindAll(card => !card.IsReserved);
		        sorted.Sort(CompareCard);

				foreach (var card in sorted)
		        {
		            var moveEvent = new MoveCardEvent();
					moveEvent.cardId = card.id;

					moveEvent.toPosition = new Vector(
						B.battleSettings.battleFieldWidth + (int)B.battleSettings.heroesStartOffScreenShift,
						(int)(B.battleSettings.heightOffset * (card.cardInstance.card.range != Balance.Range.Middle ? 1 : -1))
					);

					moveEvent.lookForward = false;
					moveEvent.instantly = true;
					yield return moveEvent;
				}
				break;
			case WaveArrangeCardsAtInitPosition.InitPositionMode.LeftSide:
				sorted = cards.FindAll(card => !card.IsReserved);
		        sorted.Sort(CompareCard);

				foreach (var card in sorted)
		        {
		            var moveEvent = new MoveCardEvent();
					moveEvent.cardId = card.id;

					// Unlike the right side, the left-side x is halved: with width 1000 and shift
					// 200 it is -600.
					moveEvent.toPosition = new Vector(
						(-B.battleSettings.battleFieldWidth - (int)B.battleSettings.heroesStartOffScreenShift) / 2,
						(int)(B.battleSettings.heightOffset * (card.cardInstance.card.range != Balance.Range.Middle ? 1 : -1))
					);

					moveEvent.lookForward = true;
					moveEvent.instantly = true;
					yield return moveEvent;
				}
				break;
		    case WaveArrangeCardsAtInitPosition.InitPositionMode.OnField:
		        sorted = cards.FindAll(card => !card.IsReserved);
		        sorted.Sort(CompareCard);

		        foreach (var card in sorted)
		        {
		            var moveEvent = new MoveCardEvent();
		            moveEvent.cardId = card.id;

		            moveEvent.toPosition = new Vector(
		                SimContext.random.Next(-B.battleSettings.battleFieldWidth / 3, B.battleSettings.battleFieldWidth / 3),
		                (int) (B.battleSettings.heightOffset *
		                       (card.cardInstance.card.range != Balance.Range.Middle ? 1 : -1))
		            );

		            moveEvent.lookForward = true;
		            moveEvent.instantly = true;
		            yield return moveEvent;
		        }

		        break;
        }
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(WaveInitialCardMoveEvent ev)
	{
		BattleCard card = SimContext.GetBattleCard(ev.cardId);

		int initialLine, targetLine;
		// GetInitialLines draws from SimContext.random for non-melee cards, so dropping this call
		// would change every later random result.
		GetInitialLines(card, ev.cardInitPositionIndex, ev.initPositionMode, out initialLine, out targetLine);

		// Cards face as the arrange handler turns them: right-side ones back, the others forward.
		var lookForward = ev.initPositionMode != WaveArrangeCardsAtInitPosition.InitPositionMode.RightSide;

		var cardMove = new MoveCardEvent();
		cardMove.cardId = ev.cardId;
		cardMove.toPosition = new Vector(initialLine,
			GetInitYPosition(lookForward, card.cardInstance.card.range, SimContext.GetCardsCountOnSameLine(card), SimContext.GetCardOrderInLine(card)));
		cardMove.lookForward = lookForward;
		cardMove.instantly = true;

		yield return cardMove;
	}
	
	/// <summary>
	/// Stacks cardCount cards of cardHeight, centred in a band half the field high around zero.
	/// Example: field height 800, cardHeight 100, three cards give halfField 400 and localOffset
	/// 50. Index 1 then lands at -200 + 50 + 100 + 50 = 0, and indices 0 and 2 at -100 and 100.
	/// Range then shifts y by ±heightOffset, and back-facing cards add cardDeltaHeight.
	/// </summary>
	int GetInitYPosition(bool lookForward, Balance.Range range, int cardCount, int cardIndex)
	{
		var heightOffset = B.battleSettings.heightOffset;
		var cardHeight = B.battleSettings.cardHeight;

		var halfField = B.battleSettings.battleFieldHeight / 2;
		var localOffset = (halfField - cardCount * cardHeight) / 2;

		var position = -halfField / 2 + localOffset + cardHeight * cardIndex + cardHeight / 2;
		position += heightOffset * (range != Balance.Range.Middle ? 1 : -1);
		if (!lookForward)
			position += B.battleSettings.cardDeltaHeight;

		return position;
	}

	/// <summary>
	/// targetLine starts at RangeLines; non-melee cards add a random offset bounded by
	/// maxRangedHeroEagerness clamped to [0, RangeLines]. initialLine is the index times the hero
	/// width. Right-side and far-away cards add half the field width plus the shift, and far-away
	/// negates both lines. Example: width 100, field 1000, shift 200 and index 2 give 200 + 700 =
	/// 900, or -900 far away. On-field cards add a random ±third of the field and target their own
	/// start.
	/// </summary>
	void GetInitialLines(BattleCard card, int positionIndex, WaveArrangeCardsAtInitPosition.InitPositionMode initPositionMode, out int initialLine, out int targetLine)
	{
		targetLine = card.RangeLines;
		if (card.cardInstance.card.range != Balance.Range.Melee)
		{
			var maxLineOffset = Mathf.Clamp(B.battleSettings.maxRangedHeroEagerness, 0, card.RangeLines);
			var lineOffset = SimContext.random.Next(maxLineOffset);
			targetLine += lineOffset;
		}

		initialLine = positionIndex * (int)B.battleSettings.GetHeroWidth(card.cardInstance.card.scale, false);

		if (initPositionMode == WaveArrangeCardsAtInitPosition.InitPositionMode.FarAway ||
		    initPositionMode == WaveArrangeCardsAtInitPosition.InitPositionMode.RightSide)
		{
			initialLine += (B.battleSettings.battleFieldWidth / 2 + (int)B.battleSettings.heroesStartOffScreenShift);

			if (initPositionMode == WaveArrangeCardsAtInitPosition.InitPositionMode.FarAway)
			{
				targetLine *= -1;
				initialLine *= -1;
			}
		}
		else if (initPositionMode == WaveArrangeCardsAtInitPosition.InitPositionMode.OnField)
		{
			initialLine += SimContext.random.Next(-B.battleSettings.battleFieldWidth / 3,
			    B.battleSettings.battleFieldWidth / 3);
            targetLine = initialLine;
        }
    }

    /// <summary>
    /// Orders Melee before Middle before Long and returns 0 for equal ranges, so List.Sort leaves
    /// same-range cards in no guaranteed order.
    /// </summary>
    int CompareCard(BattleCard first, BattleCard second)
	{
		var firstRange = first.cardInstance.card.range;
		var secondRange = second.cardInstance.card.range;

		if ((firstRange == Balance.Range.Melee && secondRange != Balance.Range.Melee) ||
			(firstRange == Balance.Range.Middle && secondRange == Balance.Range.Long))
			return -1;

		if ((secondRange == Balance.Range.Melee && firstRange != Balance.Range.Melee) ||
			(secondRange == Balance.Range.Middle && firstRange == Balance.Range.Long))
			return 1;

		return 0;
	}
}
