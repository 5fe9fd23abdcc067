/// <summary>
/// Temporary stat-change event, listed as Negative/Resist disable, whose ignoreValue is fixed at
/// true.
/// </summary>
[InspectorName("Negative/Resist disable")]
public class ApplyResistDisableEvent : StatChangeEventTemporary<ApplyResistDisableEvent>
{
	public override bool ignoreValue
	{
		get
		{
			return true;
		}
	}
}
