

/// <summary>
/// Temporary stat change event that declares no members of its own.
/// </summary>
[InspectorName("Positive/Mirror damage")]
public class EnableMirrorDamageEvent : StatChangeEventTemporary<EnableMirrorDamageEvent>
{
}
