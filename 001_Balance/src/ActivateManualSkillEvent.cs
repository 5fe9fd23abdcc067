/// <summary>
/// Plain battle event carrying one card id and one skill id.
/// </summary>
public class ActivateManualSkillEvent : BattleEvent<ActivateManualSkillEvent>
{
	public CardId cardId;
	public SkillId skillId;
}
