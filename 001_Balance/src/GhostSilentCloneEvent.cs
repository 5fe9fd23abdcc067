/// <summary>
/// Ghost silent clone effect that explicitly overrides ignoreValue to false.
/// </summary>
[InspectorName("Hero Clone/Ghost Silent")]
public class GhostSilentCloneEvent : StatChangeEventTemporary<GhostSilentCloneEvent>
{
    public override bool ignoreValue => false;
}
