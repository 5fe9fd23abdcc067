/// <summary>
/// Battle event naming the card and skill whose button is to be enabled.
/// </summary>
public class EnableSkillButtonEvent : BattleEvent<EnableSkillButtonEvent>
{
	public CardId cardId;
	public SkillId skillId;
}
