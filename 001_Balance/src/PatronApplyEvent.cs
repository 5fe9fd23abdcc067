using Balance;

/// <summary>
/// Sets the patron that has been chosen.
/// </summary>
public class PatronApplyEvent : BattleEvent<PatronApplyEvent>
{
	public PatronType patron;
}
