/// <summary>
/// Session-time analytics, started once the session is online. No analytics service is
/// connected, so it records nothing.
/// </summary>
public static class TimeStatistics
{
	public static void Start()
	{
	}
}
