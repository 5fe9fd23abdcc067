using Balance;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Additional_2 event is Burn_Animation</para>
/// </summary>
public class BurnAnimationEvent : StatChangeEventTemporary<BurnAnimationEvent>, IAnimationContext
{
    /// <summary>
    /// Set when the burn animation is cut short.
    /// </summary>
    public bool isInterrupted { get; set; }
}
