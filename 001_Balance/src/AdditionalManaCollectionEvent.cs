using Balance;
using System;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Adds mana event to Firepriest card ("Innervation" skill)</para>
/// </summary>
[InspectorName("Positive/Additional Mana When Single Target Damage")]
public class AdditionalManaCollectionEvent : StatChangeEventTemporary<AdditionalManaCollectionEvent>, IAnimationContext
{
    /// <summary>
    /// Set when the animation of this event is cut short, so its effect can be skipped.
    /// </summary>
    public bool isInterrupted { get; set; }
}
