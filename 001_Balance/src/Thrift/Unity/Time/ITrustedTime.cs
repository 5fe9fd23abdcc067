using System;

namespace Thrift.Unity.Time
{
	/// <summary>
	/// Time the game logic may rely on: the server's clock, not the device's. TrustedTime is in the
	/// profile's time zone, TrustedTimeUtc in UTC; both in whole seconds, as transactions record them.
	/// </summary>
	public interface ITrustedTime
	{
		DateTime TrustedTime { get; }
		DateTime TrustedTimeUtc { get; }
	}
}
