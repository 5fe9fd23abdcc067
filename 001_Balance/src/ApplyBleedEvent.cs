/*
 * Bleed status event that carries a duration in ticks and an interrupted flag.
 */
using static Balance.GameSettings.VisualSettings;

// Кровотечение (значение - урон за тик)
[InspectorName("Negative/Bleed")]
public class ApplyBleedEvent : StatChangeEventExtended<ApplyBleedEvent>, IStatChangeEventTemporary, IAnimationContext
{
	public ApplyBleedEvent()
	{ }

	public int ticks { get; set; }
	/// <summary>
	/// BleedApplier sets this once its damage loop ends.
	/// </summary>
	public bool isInterrupted { get; set; }
}
