/*
 * Battle event reporting the battle's final result code from the network protocol.
 */
using NetworkProtocol.Battle;

public class BattleFinishEvent : BattleEvent<BattleFinishEvent>
{
	public BattleResultCode result;
}
