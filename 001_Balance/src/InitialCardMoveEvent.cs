/// <summary>
/// Per-card initial move with its init position index, reusing the placement modes of
/// ArrangeCardsAtInitPosition.
/// </summary>
public class InitialCardMoveEvent : BattleEvent<InitialCardMoveEvent>
{
	public CardId cardId;
	public bool moveToStartPosition;
	public int cardInitPositionIndex;
	public ArrangeCardsAtInitPosition.InitPositionMode initPositionMode;
}
