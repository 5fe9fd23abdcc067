/*
 * Freeze status event that ignores its value and can carry a skill behaviour; changeColor is true
 * only while no behaviour is set.
 */
using static Balance.GameSettings.VisualSettings;
using NetworkProtocol.Cards;

[InspectorName("Negative/Freeze")]
public class ApplyFreezeEvent : StatChangeEventTemporary<ApplyFreezeEvent>, IEventBehavourContainer
{
	public ApplyFreezeEvent()
	{ }

	public override bool ignoreValue
	{
		get { return true; }
	}

	public Balance.ISkillEventBehavour behaviour { get; set; }
	public SkillInstance skill { get; set; }
	public bool changeColor
	{
		get { return behaviour == null; }
	}

	/// <summary>
	/// Empty behaviour type nested inside the freeze event.
	/// </summary>
	public class FreezeAnimation : Balance.ISkillEventBehavour
	{ }
}
