using Balance;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Applies BlackMark status</para>
/// <para>Used by Victor</para>
/// </summary>
[InspectorName("Negative/Black Mark")]
public class ApplyPirateBlackMarkEvent : StatChangeEventTemporary<ApplyPirateBlackMarkEvent>, IAnimationContext
{
    /// <summary>
    /// Set when the black mark animation is cut short.
    /// </summary>
    public bool isInterrupted { get; set; }
}
