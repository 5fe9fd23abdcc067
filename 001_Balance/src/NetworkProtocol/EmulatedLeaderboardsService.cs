

/*
 * Serves both leaderboard requests from the EmulatedArenaLeaderboard singleton, converting its
 * configured players on every call and attaching the environment's newly gathered client messages.
 */
using  NetworkProtocol;
using NetworkProtocol.Cards; 
using NetworkProtocol.Leaderboards;
using NetworkProtocol.Server;
using System.Linq;

namespace NetworkProtocol
{
    public class EmulatedLeaderboardsService : EmulatedServiceBase, LeaderboardsService.Iface
    {

		public EmulatedLeaderboardsService (ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv) {}

	    public GetArenaLeaderbordResponse getArenaLeaderboard(SessionContext sessionContext, int from, int count, LeaderboardType type, TimePeriod timePeriod)
        {
            // The whole configured list is converted each time; from, count, type and timePeriod
            // do not select or page the entries.
            ArenaLeaderboard leaderboard = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedArenaLeaderboard>.Instance.ToNetworkArenaLeaderboard();

            GetArenaLeaderbordResponse result = new GetArenaLeaderbordResponse();
            result.NewClientMessages = emulatedEnv.GatherNewClientMessages();
            result.ArenaLeaderboard = leaderboard;

            return result;
        }

        public GetLeaderboardResponse getLeaderboard(SessionContext sessionContext, int from, int count, LeaderboardType type, TimePeriod timePeriod)
        {
            // Uses the same source as the arena board, with each player's win count as the score.
            Leaderboard leaderboard = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedArenaLeaderboard>.Instance.ToNetworkLeaderboard();

            GetLeaderboardResponse result = new GetLeaderboardResponse();
            result.NewClientMessages = emulatedEnv.GatherNewClientMessages();
            result.Leaderboard = leaderboard;

            return result;
        }

    }
}
