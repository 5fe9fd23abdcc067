/*
 * Two fear status events: the single-target one ignores its value, and the AOE one wraps its one
 * target in a new array on every read.
 */
using static Balance.GameSettings.VisualSettings;

// Эффект страха без запуска анимации
[InspectorName("Negative/Fear")]
public class ApplyFearEvent : StatChangeEventTemporary<ApplyFearEvent>
{
	public override bool ignoreValue
	{
		get { return true; }
	}
}

[InspectorName("Negative/AOE Fear")]
public class AOEFearEvent : StatChangeEventTemporary<AOEFearEvent>
{ public CardId[] targetsCardIds { get { return new[] { targetCardId }; } } }
