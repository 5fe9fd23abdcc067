/// <summary>
/// Изменение множителя скорости
/// </summary>
public class ApplySpeedChangeEvent : BattleEvent, SimEvent<BattleSimContext>
{
	/// <summary>
	/// Card whose speed multiplier is changed.
	/// </summary>
	public CardId targetCardId;
	public double value;
}
