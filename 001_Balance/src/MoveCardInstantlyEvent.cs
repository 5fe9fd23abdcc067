/// <summary>
/// Battle event that puts a card at a grid position at once, with a facing flag.
/// </summary>
public class MoveCardInstantlyEvent : BattleEvent<MoveCardInstantlyEvent>
{
	public CardId cardId;
	public Vector2Int toPosition;
	public bool lookForward;
}
