/// <summary>
/// Battle event type with no data, used to enable full-screen skills.
/// </summary>
public class FullScreenSkillEnableEvent : BattleEvent<FullScreenSkillEnableEvent>
{
}
