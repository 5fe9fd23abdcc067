/*
 * Refreshes the environment's time-based managers one after another, in enumeration order, by
 * calling RefreshTimeBasedManager on each of them.
 */
namespace NetworkProtocol
{
	using System.Linq;
	
	public class LocalTimeBasedManagersService : TimeBasedManagersService.Iface 
	{
		private readonly ILocalServicesEnvironment env;
		
		
		public LocalTimeBasedManagersService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}
		
		
		public void RefreshTimeBasedManagers()
		{
			foreach (var manager in env.TimeBasedManagers)
			{
				manager.RefreshTimeBasedManager();
			}
		}
	}
}
