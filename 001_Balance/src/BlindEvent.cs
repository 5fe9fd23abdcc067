/// <summary>
/// Blind debuff: a temporary stat change adding no members of its own.
/// </summary>
[InspectorName("Negative/Blind")]
public class BlindEvent : StatChangeEventTemporary<BlindEvent>
{
   
}
