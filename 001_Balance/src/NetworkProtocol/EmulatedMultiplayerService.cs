/*
 * Emulates multiplayer rival lookups. Each call wraps rivals from the emulated arena leaderboard
 * or crusade singleton in a MessageToClient, passes it to the environment's AddClientMessage and
 * returns the list that call gives back.
 */
using System;
using System.Collections.Generic;
using  NetworkProtocol;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
    public class EmulatedMultiplayerService : EmulatedServiceBase,MultiplayerService.Iface
    {  
		public EmulatedMultiplayerService (ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv) {}  

        public List<MessageToClient> getArenaRivals(SessionContext sessionContext)
        {            
            MessageToClient result = new MessageToClient();
            result.ArenaRivals = new ArenaRivalsClientMessage();
            var arenaRivals = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedArenaLeaderboard>.Instance.ToNetworkArenaLeaderboard();
            // Arena rivals are the leaderboard's players, in their configured order and with their
            // generated decks.
            result.ArenaRivals.Rivals = arenaRivals.Players;

            return emulatedEnv.AddClientMessage(result, false);
        }

        public List<MessageToClient> getCrusadeRival(SessionContext sessionContext, int index)
        {
            MessageToClient result = new MessageToClient();
            result.CrusadeRival = new CrusadeRivalClientMessage();
            // The rival is requested at the profile's level with power 0, and the requested index
            // is echoed back in the message.
            result.CrusadeRival.Rival = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedCrusade>.Instance.GetRival(emulatedEnv.profile.Level, 0, index);
            result.CrusadeRival.Index = index;

            return emulatedEnv.AddClientMessage(result, false);
        }

        public List<MessageToClient> getCrusadeRivals(SessionContext sessionContext)
        {
            MessageToClient result = new MessageToClient();
            result.CrusadeRivals = new CrusadeRivalsClientMessage();
            result.CrusadeRivals.Rivals = new List<NetworkProtocol.Rivals.CrusadeRival>();

            // Adds one rival per crusade travel opponent, with indices from 0 up to
            // travelOpponentsCount minus one.
            for (int i=0; i < B.gameSettings.crusade.travelOpponentsCount; ++i)
                result.CrusadeRivals.Rivals.Add(Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedCrusade>.Instance.GetRival(emulatedEnv.profile.Level, 0, i));

            return emulatedEnv.AddClientMessage(result, false);
        }
    }
}
