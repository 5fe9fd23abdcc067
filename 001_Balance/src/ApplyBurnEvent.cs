/// <summary>
/// Burning debuff: an extended stat change carrying a settable tick count.
/// </summary>
[InspectorName("Negative/Burning")]
public class ApplyBurnEvent : StatChangeEventExtended<ApplyBurnEvent>, IStatChangeEventTemporary
{
    public int ticks { get; set; }
}
