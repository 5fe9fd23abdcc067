/*
 * A manager with no behaviour of its own; its constructor only hands the environment to
 * ManagerBase.
 */
using Balance;
using static Balance.GameSettings;
using DG.Tweening;
using NetworkProtocol.Cards;
using NetworkProtocol.Multiplayer;
using NetworkProtocol.Quests;
using NetworkProtocol.Battle;
using NetworkProtocol;

namespace NetworkProtocol
{
	public class AutoBattleHelper : ManagerBase
	{
		public AutoBattleHelper(ILocalServicesEnvironment env) : base(env)
		{
		}
	}
}
