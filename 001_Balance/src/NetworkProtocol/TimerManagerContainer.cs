/*
 * Groups several time-based managers so that a caller can check and refresh them as one unit.
 */
using System.Collections.Generic;


namespace NetworkProtocol
{
	public class TimerManagerContainer : ManagerBase, ITimeBasedManager
	{
		public TimerManagerContainer(ILocalServicesEnvironment env) : base(env)
		{
		}

		protected List<ITimeBasedManager> managers = new List<ITimeBasedManager>();

		bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
		{
			// Returns true if any child needs a refresh, stopping at the first one that does.
			foreach (var manager in managers)
				if (manager.ShouldRefreshTimeBasedManager())
					return true;

			return false;
		}

		void ITimeBasedManager.RefreshTimeBasedManager()
		{
			foreach (var manager in managers)
				manager.RefreshTimeBasedManager();
		}
	}
}
