/*
 * Three stun status events. The custom-animation stun and the plain stun both ignore their value,
 * and the plain stun also carries a useCustomStunAnimation flag. The AOE stun adds a ticksFrom
 * property.
 */
using static Balance.GameSettings.VisualSettings;

// Оглушение (ничего не изменяет)
[InspectorName("Negative/Stun (Without common animation)")]
public class ApplyStunWithCustomAnimationEvent : StatChangeEventTemporary<ApplyStunWithCustomAnimationEvent>
{
	public override bool ignoreValue
	{
		get { return true; }
	}
}

[InspectorName("Negative/Stun")]
public class ApplyStunEvent : StatChangeEventTemporary<ApplyStunEvent>
{	
	public bool useCustomStunAnimation;

	public override bool ignoreValue
	{
		get { return true; }
	}
}

[InspectorName("Negative/AOE Stun")]
public class AOEStunEvent : StatChangeEventTemporary<AOEStunEvent>
{ public int ticksFrom { get; set; } }
