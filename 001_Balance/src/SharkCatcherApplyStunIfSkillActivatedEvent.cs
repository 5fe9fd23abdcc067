/*
 * Temporary stat change that implements the animation context and adds only a settable interrupted
 * flag.
 */
using static Balance.GameSettings.VisualSettings;

// Оглушение, перерывает активный скилл
[InspectorName("Negative/[SharkCatcher] Stun If Skill Activated")]
public class SharkCatcherApplyStunIfSkillActivatedEvent : StatChangeEventTemporary<SharkCatcherApplyStunIfSkillActivatedEvent>, IAnimationContext
{
	public SharkCatcherApplyStunIfSkillActivatedEvent() {}

	public bool isInterrupted { get; set; }
}
