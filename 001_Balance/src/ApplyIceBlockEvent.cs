/*
 * Ice block status event whose numeric value is ignored and which adds no other data.
 */
using static Balance.GameSettings.VisualSettings;

// Эффект ледяного блока
[InspectorName("Negative/Ice block")]
public class ApplyIceBlockEvent : StatChangeEventTemporary<ApplyIceBlockEvent>
{
	public override bool ignoreValue
	{
		get { return true; }
	}
}
