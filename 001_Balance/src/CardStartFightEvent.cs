/// <summary>
/// Battle event carrying one card id; CloneCreator sends it for each new clone.
/// </summary>
public class CardStartFightEvent : BattleEvent<CardStartFightEvent>
{
	public CardId cardId;
}
