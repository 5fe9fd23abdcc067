/*
 * Declares the log configuration type that ServerServicesAggregator logs under.
 */
namespace LogModuleConfigs
{
	public class Server : LogModuleConfig<Server>
	{
		public Server()
		{

		}
	}
}
