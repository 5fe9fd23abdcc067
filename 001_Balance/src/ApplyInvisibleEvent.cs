using static Balance.GameSettings;
using UnityEngine;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Used to set Invisible status</para>
/// <para>Used by Opalite</para>
/// </summary>
[InspectorName("Positive/Invisible")]
public class ApplyInvisibleEvent : StatChangeEventTemporary<ApplyInvisibleEvent>
{
    /// <summary>
    /// Only presence and duration matter, so the numeric value is not used.
    /// </summary>
    public override bool ignoreValue => true;    
}
