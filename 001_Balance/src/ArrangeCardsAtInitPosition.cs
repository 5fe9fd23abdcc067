/*
 * Battle event naming the cards to set at their initial positions, whether to move them to start,
 * and the placement mode: left side, right side or on field.
 */
using System.Collections.Generic;

public class ArrangeCardsAtInitPosition : BattleEvent<ArrangeCardsAtInitPosition>
{
	public enum InitPositionMode
	{
		LeftSide,
		RightSide,
		OnField
	}

	public List<CardId> cardIds;
	public bool moveToStartPosition;
	public InitPositionMode initPositionMode;
}
