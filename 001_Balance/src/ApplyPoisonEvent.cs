/// <summary>
/// <para>
/// ISimEvent, IStatChangeEventExtended, IStatChangeEventTemporary, IAnimationContext
/// </para>
/// <para>
/// "Каждый тик наносит 0.75% урона от максимального запаса жизни" (только здоровье)
/// </para>
/// </summary>
[InspectorName("Negative/Poison")]
public class ApplyPoisonEvent : StatChangeEventExtended<ApplyPoisonEvent>, IStatChangeEventTemporary, IAnimationContext
{
    /// <summary>
    /// Number of ticks poison damage is dealt, one portion per tick.
    /// </summary>
    public int ticks { get; set; }
    /// <summary>
    /// Set when the poison animation is cut short.
    /// </summary>
    public bool isInterrupted { get; set; }
}
