/*
 * Temporary stat change used as a fire animation, with a settable interrupted flag.
 */
using Balance;

/// <summary>
/// <para>ISimEvent</para>
/// <para>IAnimationContext</para>
/// </summary>

public class FireAnimationEvent : StatChangeEventTemporary<FireAnimationEvent>, IAnimationContext
{
    public bool isInterrupted { get; set; }
}
