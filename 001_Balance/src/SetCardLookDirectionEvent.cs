/// <summary>
/// Battle event that sets whether a card faces forward.
/// </summary>
public class SetCardLookDirectionEvent : BattleEvent<SetCardLookDirectionEvent>
{
	public CardId cardId;
	public bool lookForward;
}
