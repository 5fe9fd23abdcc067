/// <summary>
/// Battle sim event asking for a clone view of a card, optionally drawn as a ghost.
/// </summary>
public class CreateHeroCloneViewEvent : BattleEvent, SimEvent<BattleSimContext>
{
	public CardId cardId;
	public bool ghost;
}
