/// <summary>
/// Battle event reporting a card's new hp value together with a percent.
/// </summary>
public class UpdateHpEvent : BattleEvent<UpdateHpEvent>
{
	public CardId cardId;
	public int newHp;
	public double percent;
}
