/// <summary>
/// Heal over time: an extended stat change with a settable tick count.
/// </summary>
[InspectorName("Positive/Heal Over Time")]
public class ApplyHealByTimeEvent : StatChangeEventExtended<ApplyHealByTimeEvent>, IStatChangeEventTemporary  
{
    public int ticks { get; set; }
}
