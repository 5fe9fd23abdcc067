using static Balance.GameSettings.VisualSettings;

/// <summary>
/// Включает визуал у ручного скилла
/// </summary>
public class CanActiveManualSkill : BattleEvent<CanActiveManualSkill>
{
	/// <summary>
	/// Turns on the manual skill visual for this card.
	/// </summary>
	public CardId cardId;
}
