/// <summary>
/// Battle event carrying only the id of one card.
/// </summary>
public class ContinueAnimationEvent : BattleEvent<ContinueAnimationEvent>
{
	public CardId cardId;
}
