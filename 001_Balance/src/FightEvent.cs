/// <summary>
/// Battle event carrying the battle time, measured in seconds.
/// </summary>
public class FightEvent : BattleEvent<FightEvent>
{
	public double battleTimeInSeconds;
}
