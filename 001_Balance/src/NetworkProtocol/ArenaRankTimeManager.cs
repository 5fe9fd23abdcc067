/*
 * Keeps the arena highest-rank reward record and the battle-log message box in step with time. The
 * first refresh that finds an arena rivals message records the largest Rank among them as the
 * baseline. Later refreshes take the best-ranked battle log newer than the last one rewarded; if
 * it beats the baseline, they append a reward entry and lower the baseline. They also trim the
 * battle logs by count and by age. ShouldRefreshTimeBasedManager runs the same tests without
 * changing anything, so a caller can skip a refresh that would do nothing.
 */
using System.Collections.Generic;
using NetworkProtocol.Multiplayer;
using System.Linq;

namespace NetworkProtocol
{
	public class ArenaRankTimeManager : ManagerBase, ITimeBasedManager
	{
		public ArenaRankTimeManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		bool ITimeBasedManager.ShouldRefreshTimeBasedManager ()
		{
			// While no reward record exists, only rivals messages matter; battle logs are left
			// alone until the baseline has been created.
			if (env.Profile.Multiplayer.Arena.HigestRankReward == null) {
				var rivalsClientMessages = env.ClientMessageBox.GetAll <NetworkProtocol.Server.ArenaRivalsClientMessage>();
				return rivalsClientMessages.Count > 0;
			} else {
				var logMessages = env.ClientMessageBox.GetAll<NetworkProtocol.Server.ArenaBattleLogClientMessage>();
				// Too many stored replays or an expired front entry each force a refresh, even
				// when there is no new rank to reward.
				if (logMessages.Count > B.gameSettings.arena.maxReplayCount) {
					return true;
				}
				// Cutoff is trusted now minus replayLiveTime. For example, with a two-day
				// lifetime, any log stamped earlier than two days before now counts as expired.
				var timestamp = env.TrustedTime.Subtract(B.gameSettings.arena.replayLiveTime.timeSpan).ToUnixTimestamp();
				// Only the entry at index 0 is tested here, while the refresh checks every entry.
				if (logMessages.Count > 0 && logMessages[0].Timestamp < timestamp) {
					return true;
				}
				return GetMessage(logMessages) != null;
			}
		}

		void ITimeBasedManager.RefreshTimeBasedManager ()
		{
			if (env.Profile.Multiplayer.Arena.HigestRankReward == null) {
				var rivalsClientMessages = env.ClientMessageBox.GetAll <NetworkProtocol.Server.ArenaRivalsClientMessage>();
				if (rivalsClientMessages.Count > 0) {
					// The baseline is the numerically largest rank among rivals messages. No
					// reward entry is created on this first pass.
					var highestRank = rivalsClientMessages.FindMax(x => x.m.Rank).m.Rank;
					env.Profile.Multiplayer.Arena.HigestRankReward = new HigestRankRewards() {
						HighestRank = highestRank,
						RewardMessages = new List<ArenaHigestRankRewardMessage>()
					};
				}
				return;
			}
			var logMessages = env.ClientMessageBox.GetAll <NetworkProtocol.Server.ArenaBattleLogClientMessage>();
			var message = GetMessage(logMessages);
			// A smaller Rank counts as an improvement. GetMessage already applies this test, and
			// it is repeated here before the record changes.
			if (message != null && message.m.Rank < env.Profile.Multiplayer.Arena.HigestRankReward.HighestRank) {
				// Storing this Id makes GetMessage ignore this log and every older Id on later
				// calls, so one battle is rewarded at most once.
				env.Profile.Multiplayer.Arena.HigestRankReward.LastBattleLogMessageId = message.Id;
				env.Profile.Multiplayer.Arena.HigestRankReward.RewardMessages.Add(new ArenaHigestRankRewardMessage() {
					Delta = env.Profile.Multiplayer.Arena.HigestRankReward.HighestRank - message.m.Rank,
					HighestRank = message.m.Rank,
					Timestamp = message.Timestamp,
					Id = message.Id
				});
				env.Profile.Multiplayer.Arena.HigestRankReward.HighestRank = message.m.Rank;
			}
			// Entries are dropped from the front until maxReplayCount remain. They are removed
			// from the local list too, so the loop condition moves toward false.
			while (logMessages.Count > B.gameSettings.arena.maxReplayCount) {
				env.ClientMessageBox.Remove(logMessages[0].Id);
				logMessages.Remove(logMessages[0]);
			}
			var timestamp = env.TrustedTime.Subtract(B.gameSettings.arena.replayLiveTime.timeSpan).ToUnixTimestamp();
			// The age pass walks the trimmed local list and removes stale entries from the message
			// box only.
			foreach (var x in logMessages) {
				if (x.Timestamp < timestamp) {
					env.ClientMessageBox.Remove(x.Id);
				}
			}
		}

		private NetworkProtocol.Server.MessageToClient <NetworkProtocol.Server.ArenaBattleLogClientMessage> GetMessage (List <NetworkProtocol.Server.MessageToClient <NetworkProtocol.Server.ArenaBattleLogClientMessage>> logMessages)
		{
			var lastId = env.Profile.Multiplayer.Arena.HigestRankReward.LastBattleLogMessageId;
			// Only logs with an Id above the last rewarded one are considered. Among them, the
			// lowest Rank wins, and it is returned only if it beats the stored baseline.
			var currentMessages = logMessages.FindAll(x => x.Id > lastId);
			if (currentMessages.Count == 0) {
				return null;
			}
			var message = currentMessages.FindMin(x => x.m.Rank);
			if (message.m.Rank < env.Profile.Multiplayer.Arena.HigestRankReward.HighestRank) {
				return message;
			}
			return null;
		}
	}
}
