/// <summary>
/// Battle event type with no data, used to disable full-screen skills.
/// </summary>
public class FullScreenSkillDisableEvent : BattleEvent<FullScreenSkillDisableEvent>
{
}
