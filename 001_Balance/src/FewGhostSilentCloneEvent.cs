/// <summary>
/// Few-ghost silent clone effect as a temporary stat change with no members.
/// </summary>
[InspectorName("Hero Clone/Few Ghost Silent")]
public class FewGhostSilentCloneEvent : StatChangeEventTemporary<FewGhostSilentCloneEvent>
{

}
