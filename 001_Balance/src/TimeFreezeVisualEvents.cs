/// <summary>
/// Включает визуальную заморозку
/// </summary>
public class TimeFreezeEnableEvent : BattleEvent<TimeFreezeEnableEvent>
{
	/// <summary>
	/// Sent by FullScreenSkillMarker when the first full-screen skill starts.
	/// </summary>
	public TimeFreezeEnableEvent()
	{
	}
}
/// <summary>
/// Выключает визуальную заморозку
/// </summary>
public class TimeFreezeDisableEvent : BattleEvent<TimeFreezeDisableEvent>
{
	/// <summary>
	/// Sent by FullScreenSkillMarker when the last full-screen skill ends.
	/// </summary>
	public TimeFreezeDisableEvent()
	{
	}
}

public class UseSkillEvent : BattleEvent<UseSkillEvent>
{
	public CardId cardId;
	public SkillId skillId;
}
