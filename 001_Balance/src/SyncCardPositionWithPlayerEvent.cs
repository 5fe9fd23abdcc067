/// <summary>
/// Battle event naming, by id, the one card whose position is synced.
/// </summary>
public class SyncCardPositionWithPlayerEvent : BattleEvent<SyncCardPositionWithPlayerEvent>
{
	public CardId cardId;
}
