using NetworkProtocol.Cards;

/// <summary>
/// Урон на цель при атаке цели 
/// </summary>
[InspectorName("Negative/Target damage on target attack")]
public class EnableTargetSelfDamageEvent : StatChangeEventTemporary<EnableTargetSelfDamageEvent>, IEventBehavourContainer
{
	/// <summary>
	/// The effect comes from the behaviour, not from the value.
	/// </summary>
	public override bool ignoreValue
	{
		get { return true; }
	}

	/// <summary>
	/// Behaviour and skill are filled in through IEventBehavourContainer.
	/// </summary>
	public Balance.ISkillEventBehavour behaviour { get; set; }
	public SkillInstance skill { get; set; }
}
