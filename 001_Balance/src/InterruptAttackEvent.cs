/// <summary>
/// Two battle events, each naming one card by id, for interrupting an attack or a manual skill.
/// </summary>
public class InterruptAttackEvent : BattleEvent<InterruptAttackEvent>
{
	public CardId cardId;
}

public class InterruptManualSkillEvent : BattleEvent<InterruptManualSkillEvent>
{
	public CardId cardId;
}
