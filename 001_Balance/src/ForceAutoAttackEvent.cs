
// Наносит автоатаку на исполнителя (нажатие на кнопку атаки, если есть цель)
[InspectorName("Positive/Force auto attack to performer")]
public class ForceAutoAttackEvent : StatChangeEvent<ForceAutoAttackEvent>
{
	/// <summary>
	/// Forces one attack; no amount is needed.
	/// </summary>
	public override bool ignoreValue
	{
		get { return true; }
	}
}
