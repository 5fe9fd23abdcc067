/*
 * Extended stat change for movement speed that adds only an interrupted flag.
 */
using static Balance.GameSettings.VisualSettings;

[InspectorName("Move/Speed change [Cat]")]
public class SpeedChangeCatEvent : StatChangeEventExtended<SpeedChangeCatEvent>, IAnimationContext
{
	public SpeedChangeCatEvent()
    {}

	public bool isInterrupted { get; set; }
}
