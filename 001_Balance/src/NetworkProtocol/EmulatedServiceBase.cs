/*
 * Base for emulated services: it keeps the shared environment given at construction and gives
 * subclasses a Log class under EmuServer.
 */
using LogModuleConfigs;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using BenchMark;

namespace NetworkProtocol
{
	public abstract class EmulatedServiceBase
	{
		protected ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv;

		public EmulatedServiceBase(ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv)
		{
			this.emulatedEnv = emulatedEnv;
		}
		
		protected class Log : LogModule<EmuServer> {}
	}
}
