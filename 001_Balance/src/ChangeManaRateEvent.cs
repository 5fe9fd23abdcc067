/// <summary>
/// Temporary stat change for the mana rate coefficient; it adds no extra members.
/// </summary>
[InspectorName("Positive/Mana Rate coeff")]
public class ChangeManaRateEvent : StatChangeEventTemporary<ChangeManaRateEvent>
{
   
}
