/*
 * Extended stat change with a tick duration and an interrupted flag, which is stored in a private
 * backing field.
 */
using static Balance.GameSettings.VisualSettings;

[InspectorName("Negative/Energy vampirism with damage")]
public class EnergyVampirismWithDamageEvent : StatChangeEventExtended<EnergyVampirismWithDamageEvent>, IStatChangeEventTemporary, IAnimationContext
{
	bool interupted;

	public int ticks { get; set; }
	public bool isInterrupted { get { return interupted; } set { interupted = value; } }
}
