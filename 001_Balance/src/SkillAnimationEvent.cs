/// <summary>
/// Battle event pairing a card id with a skill id.
/// </summary>
public class SkillAnimationEvent : BattleEvent<SkillAnimationEvent>
{
	public CardId cardId;
	public SkillId skillId;
}
