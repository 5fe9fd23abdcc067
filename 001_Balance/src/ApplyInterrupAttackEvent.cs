using Balance;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Used to set AttackInterrupt status</para>
/// <para>Used by Opalite</para>
/// </summary>
[InspectorName("Negative/Interrupt")]
public class ApplyInterrupAttackEvent : StatChangeEvent<ApplyInterrupAttackEvent>
{
}
