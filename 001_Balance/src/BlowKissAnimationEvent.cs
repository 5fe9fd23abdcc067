/*
 * Status event whose numeric value is ignored and which adds no data.
 */
using static Balance.GameSettings.VisualSettings;

// Анимирует воздушный поцелуй
public class BlowKissAnimationEvent : StatChangeEventTemporary<BlowKissAnimationEvent>
{
	public override bool ignoreValue
	{
		get { return true; }
	}
}
