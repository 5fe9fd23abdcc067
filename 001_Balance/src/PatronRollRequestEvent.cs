/// <summary>
/// Event with no fields that asks PatronRoller to pick a patron.
/// </summary>
public class PatronRollRequestEvent : BattleEvent<PatronRollRequestEvent>
{
}
