using System.Collections.Generic;

public class WaveArrangeCardsAtInitPosition : BattleEvent<WaveArrangeCardsAtInitPosition>
{
	/// <summary>
	/// Where wave cards are placed at start: off either side or directly on the field.
	/// </summary>
	public enum InitPositionMode
	{
		LeftSide,
		RightSide,
		OnField
	}
	
	public List<CardId> cardIds;
	public InitPositionMode initPositionMode; 
}
