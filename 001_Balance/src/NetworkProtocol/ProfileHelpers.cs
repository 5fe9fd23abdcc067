/*
 * CreateServerServices builds one of these per emulated environment and keeps it in
 * profileHelpers.
 */
using BenchMark;
using NetworkProtocol;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;

namespace NetworkProtocol
{
	public class ProfileHelpers
	{
		public ProfileHelpers(ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv)
		{
		}
	}
}
