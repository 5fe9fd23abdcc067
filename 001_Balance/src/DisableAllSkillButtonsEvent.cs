/// <summary>
/// Battle event with no data; its type alone is the signal.
/// </summary>
public class DisableAllSkillButtonsEvent : BattleEvent<DisableAllSkillButtonsEvent>
{
}
