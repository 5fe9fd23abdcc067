/// <summary>
/// The index is a PatronType value, from 0 up to but not including Count.
/// </summary>
public class PatronRollAnimateEvent : BattleEvent<PatronRollAnimateEvent>
{
	public int patronIndex;
	public int rollWaitTicks;
}
