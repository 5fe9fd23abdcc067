/*
 * Extended stat change that adds only a settable interrupted flag to its base.
 */
using static Balance.GameSettings.VisualSettings;

// Отнимает hp в течении указанного времени
[InspectorName("Negative/Hp vampirism continious")]
public class HpVampirismContiniousEvent : StatChangeEventExtended<HpVampirismContiniousEvent>, IAnimationContext
{
	public HpVampirismContiniousEvent()
    {}
	public bool isInterrupted { get; set; }
}
