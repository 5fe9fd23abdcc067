/// <summary>
/// One-shot heal built on the plain StatChangeEvent base; it adds no members.
/// </summary>
[InspectorName("Positive/Heal")]
public class ApplyHealEvent : StatChangeEvent<ApplyHealEvent>
{
}
