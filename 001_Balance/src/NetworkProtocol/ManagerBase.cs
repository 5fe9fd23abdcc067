/*
 * Base for the profile managers: it holds the shared services environment and, on the server only,
 * queues a statistics message with snapshots of the wallet, level, deck, VIP status and profile
 * statistics.
 */
using System.Collections.Generic;

using NetworkProtocol.ServerMessages;


namespace NetworkProtocol
{
	public abstract class ManagerBase
	{
		protected readonly ILocalServicesEnvironment env;

		public ManagerBase(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		protected void LogStatisticMessage(StatisticsMessageType type, Currency currency, string action, Dictionary<string, string> parameters = null)
		{
			// Off the server, nothing is recorded. Wallet and statistics are copied so later
			// changes to the profile do not alter the queued message.
			if(env.IsServer) {
				var statistic = new StatisticsServerMessage();
				statistic.Action = action;
				statistic.Params = parameters;
				statistic.Wallet = env.Profile.Wallet.Copy();
				statistic.Type = type;
				statistic.TeamLevel = env.Profile.Level;
				statistic.MaxLevel = env.Profile.Deck.MaxLevel;
				statistic.NumHeroes = env.Profile.Deck.Cards.Count;
				statistic.VipLevel = env.Profile.VipStatus.Status;
				statistic.Currency = currency;
				statistic.ProfileStatistics = env.Profile.Statistics.Copy();

				env.ServerMessageBox.Add(statistic);
			}
		}

		protected class Log : LogModule<LogModuleConfigs.Services>
		{
		}
	}
}
