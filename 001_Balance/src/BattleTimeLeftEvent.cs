/// <summary>
/// Battle event carrying the remaining battle time, measured in seconds.
/// </summary>
public class BattleTimeLeftEvent : BattleEvent<BattleTimeLeftEvent>
{
	public double timeLeftInSeconds;
}
