
/// <summary>
/// Stat change event with no members beyond its generic base class.
/// </summary>
[InspectorName("Move/Push to target")]
public class PushToTargetEvent : StatChangeEvent<PushToTargetEvent>
{
}
