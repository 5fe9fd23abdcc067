using System;

namespace Thrift.Unity.Time
{
	/// <summary>
	/// Trusted time set by hand, for replaying transactions: each one runs at the time it was
	/// recorded. Replayed time never goes back, and, when validation with the host is on, never
	/// runs ahead of the host clock by more than the allowed difference.
	/// </summary>
	public class ManualTrustedTime : ITrustedTime
	{
		private DateTime timeUtc = DateTime.MinValue;
		private TimeSpan timeZoneOffset = TimeSpan.Zero;
		private bool validateWithHostTime;
		private TimeSpan maxHostTimeDifference;

		public DateTime TrustedTime { get { return timeUtc + timeZoneOffset; } }
		public DateTime TrustedTimeUtc { get { return timeUtc; } }

		public void SetShouldValidateWithHostTime(bool validate, TimeSpan maxDifference)
		{
			validateWithHostTime = validate;
			maxHostTimeDifference = maxDifference;
		}

		/// <summary>
		/// Starts over from the given time, unchecked (the last applied transaction's time).
		/// </summary>
		public void ResetTime(DateTime utc, TimeSpan offset)
		{
			timeUtc = utc;
			timeZoneOffset = offset;
		}

		public void SetTimeAndValidate(DateTime utc, TimeSpan offset)
		{
			if (utc < timeUtc)
			{
				throw new Exception(string.Format("Trusted time goes back: from {0} to {1}", timeUtc, utc));
			}
			if (validateWithHostTime && utc > DateTime.UtcNow + maxHostTimeDifference)
			{
				throw new Exception(string.Format("Trusted time {0} is ahead of host time {1} by more than {2}", utc, DateTime.UtcNow, maxHostTimeDifference));
			}
			ResetTime(utc, offset);
		}
	}
}
