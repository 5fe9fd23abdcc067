/*
 * Event data listing the cards to place and the initial position mode to use.
 */
using System.Collections.Generic;

public class WaveArrangeCardsAtInitPosition : BattleEvent<WaveArrangeCardsAtInitPosition>
{
	public enum InitPositionMode
	{
		LeftSide,
		RightSide,
		OnField,
		OffField,
		FarAway
	}
	
	public List<CardId> cardIds = new List<CardId>();
	public InitPositionMode initPositionMode; 
}
