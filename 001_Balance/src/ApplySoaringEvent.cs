/*
 * Soaring status event that ignores its value and adds no members.
 */
using static Balance.GameSettings.VisualSettings;

[InspectorName("Positive/Soaring")]
public class ApplySoaringEvent : StatChangeEventTemporary<ApplySoaringEvent>
{
	public override bool ignoreValue
	{
		get { return true; }
	}
}
