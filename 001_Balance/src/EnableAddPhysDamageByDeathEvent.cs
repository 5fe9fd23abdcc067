

/// <summary>
/// Temporary stat change adding nothing to its generic base class.
/// </summary>
[InspectorName("Positive/Add Phys Attack On Any Death")]
public class EnableAddPhysDamageByDeathEvent : StatChangeEventTemporary<EnableAddPhysDamageByDeathEvent>
{
}
