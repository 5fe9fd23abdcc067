/// <summary>
/// Double battle-card attribute whose value starts at 1.0 instead of zero.
/// </summary>
public class SpeedModifierAttribute : BattleCard.DoubleAttribute
{
	public SpeedModifierAttribute()
	{
		value = 1.0;
	}
}
