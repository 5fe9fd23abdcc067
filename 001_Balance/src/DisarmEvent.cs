
// Обезоружен (ничего не изменяет)
[InspectorName("Negative/Disarm")]
public class DisarmEvent : StatChangeEventTemporary<DisarmEvent>
{
	/// <summary>
	/// Disarm carries no amount, so the value is ignored.
	/// </summary>
	public override bool ignoreValue
	{
		get { return true; }
	}
}
