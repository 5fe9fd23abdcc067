/*
 * Declares the Green Man skill events: three stat-change events labelled for the inspector under a
 * Heroes/Green Man path, and a plain event for the highlight animation.
 */
using System;
using NetworkProtocol;
using UnityEngine;
using NetworkProtocol.Cards;


#region Green Man
[InspectorName("Heroes/Green Man/Damage Buff")]
public class OnSubscribeToRecieveDamageEvent : StatChangeEvent<OnSubscribeToRecieveDamageEvent>
{
}
[InspectorName("Heroes/Green Man/Frag Buff")]
public class FragBuffEvent : StatChangeEvent<FragBuffEvent>
{
}
[InspectorName("Heroes/Green Man/Damage Single Target")]
public class DamageSingleTargetEvent : StatChangeEventExtended<DamageSingleTargetEvent>
{
}
public class GreenManHighlightAnimationEvent : BattleEvent<GreenManHighlightAnimationEvent>
{
	public CardId cardId;
	/// <summary>
	/// GreenManSkillsHandler sets this to true on each same-target attack and to false when the
	/// attacker switches targets.
	/// </summary>
	public bool enabled;
}
#endregion
