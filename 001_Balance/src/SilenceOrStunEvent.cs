/// <summary>
/// <para>ISimEvent</para>
/// <para>Used to set Silence or Stun status</para>
/// <para>Used by several cards</para>
/// </summary>
[InspectorName("Negative/SilenceOrStun")]
public class SilenceOrStunEvent : StatChangeEventTemporary<SilenceOrStunEvent>
{
    /// <summary>
    /// Status has only a duration, so the value is not used.
    /// </summary>
    public override bool ignoreValue => true;
}
