/// <summary>
///  Начало анимации удаления карты, делает карту не доступной для сима
/// </summary>
public class RemoveCardStartEvent : BattleEvent<RemoveCardStartEvent>
{
	/// <summary>
	/// The card is removed from the sim when the fade starts.
	/// </summary>
	public int targetCardId;
	public double fadeTime;
}

/// <summary>
/// Событие останавливает анимацию удаления карты, делает карту недоступной для сима
/// </summary>
public class RemoveCardStopEvent : BattleEvent<RemoveCardStopEvent>
{
	/// <summary>
	/// Links back to the start event so both refer to one removal.
	/// </summary>
	public RemoveCardStartEvent startEvent;
	public int targetCardId;
	public double fadeTime;
}
