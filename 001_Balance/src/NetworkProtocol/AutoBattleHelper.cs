using Balance;
using Balance.GameSettings;
using DG.Tweening;
using Logger;
using NetworkProtocol.Cards;
using NetworkProtocol.Multiplayer;
using NetworkProtocol.Utils;
using NetworkProtocol.Quests;
using NetworkProtocol.Battle;
using NetworkProtocol.GameLogic.Generators;
using NetworkProtocol;

namespace NetworkProtocol
{
	/// <summary>
	/// Manager with no members of its own; it only passes the environment to ManagerBase.
	/// </summary>
	public class AutoBattleHelper : ManagerBase
	{
		public AutoBattleHelper(ILocalServicesEnvironment env) : base(env)
		{
		}
	}
}
