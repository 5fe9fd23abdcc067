/// <summary>
/// Every event of a battle simulation. Almost all events derive from BattleEvent&lt;T&gt;, which keeps
/// the view hints below; the few that implement this directly (view and wait events) are never
/// sequenced by a skill performer, so they keep the defaults.
/// </summary>
public interface BattleEvent : SimEvent<BattleSimContext>
{
	/// <summary>
	/// Which cards the view may follow off screen while the event is shown.
	/// </summary>
	OffscreenTargetSetting offscreenTarget { get { return OffscreenTargetSetting.None; } set { } }

	/// <summary>
	/// Extra view delay in ticks when a performer shows several events one after another.
	/// </summary>
	int extraDelayTicks { get { return 0; } set { } }

	bool sequenced { get { return false; } set { } }

	/// <summary>
	/// The card whose animation shows this event: the target by default.
	/// </summary>
	CardId GetAnimatedCardId(CardId performerCardId, CardId targetCardId)
	{
		return targetCardId;
	}
}

/// <summary>
/// Cards that may stay off screen while an event is shown.
/// </summary>
[System.Flags]
public enum OffscreenTargetSetting
{
	None = 0,
	Rival = 1,
}
