/// <summary>
/// Battle event flagging whether cards move to their start positions.
/// </summary>
public class GameStartEvent : BattleEvent<GameStartEvent>
{
	public bool moveToStartPosition;
}
