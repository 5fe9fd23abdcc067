namespace NetworkProtocol
{
	/// <summary>
	/// A manager whose state changes with trusted time (timers, daily resets). The managers
	/// implement it explicitly, so only the environment's TimeBasedManagers list reaches it.
	/// </summary>
	public interface ITimeBasedManager
	{
		/// <summary>
		/// A dry run: true when RefreshTimeBasedManager would change the profile.
		/// </summary>
		bool ShouldRefreshTimeBasedManager();

		void RefreshTimeBasedManager();
	}
}
