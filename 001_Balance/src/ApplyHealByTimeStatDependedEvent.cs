/*
 * Stat-dependent twin of the heal-over-time event, with the same settable tick count.
 */
using Balance;

[InspectorName("Positive/Heal Over Time (Stat Dependent)")]
public class ApplyHealByTimeStatDependedEvent : StatChangeEventExtended<ApplyHealByTimeStatDependedEvent>, IStatChangeEventTemporary
{
    public int ticks { get; set; }
}
