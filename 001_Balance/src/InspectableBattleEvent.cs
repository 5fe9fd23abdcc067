/// <summary>
/// Marks events that the balance editor offers as skill parameters.
/// </summary>
public interface InspectableBattleEvent : BattleEvent
{
}
