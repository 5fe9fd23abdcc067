using System;
using UnityEngine;
using Thrift.Unity.Time;

namespace NetworkProtocol
{
	/// <summary>
	/// The client's trusted time: the server time of the session start, advanced by the real time
	/// since then (so changing the device clock changes nothing), in whole seconds. Until the
	/// session starts it is the device's UTC clock.
	/// </summary>
	public class TrustedTimeManager : SingletonComponent<TrustedTimeManager>, ITrustedTime
	{
		private DateTime serverTimeUtc;
		private float realtimeAtServerTime;
		private TimeSpan timeZoneOffset;
		private DateTime lastSecond;

		/// <summary>
		/// While false (e.g. during a battle), OnSecondsChanged is not raised.
		/// </summary>
		public bool CallEvent = true;

		/// <summary>
		/// Raised once per trusted-time second, from Update.
		/// </summary>
		public event Action OnSecondsChanged = delegate { };

		protected override void AwakeSingleton()
		{
			serverTimeUtc = DateTime.UtcNow.ToUnixTimestamp().ToDateTimeFromUnixTimestamp();
			realtimeAtServerTime = Time.realtimeSinceStartup;
		}

		public void SetTrustedTime(NetworkProtocol.Server.ServerTime serverTime)
		{
			serverTimeUtc = serverTime.Timestamp.ToDateTimeFromUnixTimestamp();
			realtimeAtServerTime = Time.realtimeSinceStartup;
		}

		public void SetTimeZone(string name, TimeSpan offset)
		{
			timeZoneOffset = offset;
		}

		public DateTime TrustedTimeUtc
		{
			get { return serverTimeUtc.AddSeconds(Math.Floor(Time.realtimeSinceStartup - realtimeAtServerTime)); }
		}

		public DateTime TrustedTime
		{
			get { return TrustedTimeUtc + timeZoneOffset; }
		}

		/// <summary>
		/// A UTC Unix timestamp as time in the profile's time zone.
		/// </summary>
		public DateTime ToLocalTime(long timestamp)
		{
			return timestamp.ToDateTimeFromUnixTimestamp() + timeZoneOffset;
		}

		private void Update()
		{
			var now = TrustedTimeUtc;
			if (now == lastSecond)
			{
				return;
			}
			lastSecond = now;
			if (CallEvent)
			{
				OnSecondsChanged();
			}
		}
	}
}
