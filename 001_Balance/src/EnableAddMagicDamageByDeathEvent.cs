

/// <summary>
/// Temporary stat change with no members beyond its generic base class.
/// </summary>
[InspectorName("Positive/Add Magic Attack On Any Death")]
public class EnableAddMagicDamageByDeathEvent : StatChangeEventTemporary<EnableAddMagicDamageByDeathEvent>
{
}
