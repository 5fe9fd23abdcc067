using Balance;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Used to set Silence status</para>
/// <para>Used by several cards</para>
/// </summary>
[InspectorName("Negative/Silence")]
public class SilenceEvent : StatChangeEventTemporary<SilenceEvent>
{
    /// <summary>
    /// Silence has only a duration, so the value is not used.
    /// </summary>
    public override bool ignoreValue => true;   
}
