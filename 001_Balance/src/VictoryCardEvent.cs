/// <summary>
/// Battle event naming one card by id, with no other data.
/// </summary>
public class VictoryCardEvent : BattleEvent<VictoryCardEvent>
{
	public CardId cardId;
}
