/// <summary>
/// Battle event that reports a card's new grid position.
/// </summary>
public class MoveCardUpdatePositionEvent : BattleEvent<MoveCardUpdatePositionEvent>
{
	public CardId cardId;
	public Vector2Int position;
}
