
/// <summary>
/// Marker stat change event with no members beyond its temporary base class.
/// </summary>
[InspectorName("Permanent Buffs/Dodge")]
public class ApplyDodgeBuffEvent : StatChangeEventTemporary<ApplyDodgeBuffEvent>
{	
}
