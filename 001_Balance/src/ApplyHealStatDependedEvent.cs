/*
 * Stat-dependent one-shot heal on the extended base, adding no tick count.
 */
using Balance;

[InspectorName("Positive/Heal (Stat Dependent)")]
public class ApplyHealStatDependedEvent : StatChangeEventExtended<ApplyHealStatDependedEvent>
{      
}
