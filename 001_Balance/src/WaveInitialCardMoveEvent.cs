/// <summary>
/// Event data moving one card to an indexed initial position under a mode.
/// </summary>
public class WaveInitialCardMoveEvent : BattleEvent<WaveInitialCardMoveEvent>
{
	public CardId cardId;
	public int cardInitPositionIndex;
	public WaveArrangeCardsAtInitPosition.InitPositionMode initPositionMode;
}
