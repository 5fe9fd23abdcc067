using System.Collections.Generic;


/// <summary>
/// Команда замедления и останова игры
/// </summary>
public class TimeFreezeStartEvent : BattleEvent<TimeFreezeStartEvent>
{
	/// <summary>
	/// Cards listed in notFreezedCardIds keep moving during the freeze.
	/// </summary>
	public CardId performerCardId;
	public HashSet<CardId> notFreezedCardIds;
	public HashSet<CardId> participantCardIds;
	/// <summary>
	/// Number of ticks to wait before the freeze takes hold.
	/// </summary>
	public int delayTicks;
	/// <summary>
	/// When true, the screen is not dimmed.
	/// </summary>
	public bool skipDim;
}

/// <summary>
/// Команда ускорения и возвращения времени игры
/// </summary>
public class TimeFreezeStopEvent : BattleEvent<TimeFreezeStopEvent>
{
	public CardId performerCardId;
	public HashSet<CardId> notFreezedCardIds;
	public HashSet<CardId> participantCardIds;
	/// <summary>
	/// Should match the start event so the dimming is undone the same way.
	/// </summary>
	public bool skipDim;
}

/// <summary>
/// Игнорирует х2 ускорение игры
/// </summary>
public class IgnoreTimeScaleEvent : BattleEvent<IgnoreTimeScaleEvent>
{
	/// <summary>
	/// This card ignores time scale for delayTicks ticks.
	/// </summary>
	public CardId cardId;
	public int delayTicks;
}
