using System;

/// <summary>
/// Unix timestamps (whole seconds since 1970-01-01) and time-of-day helpers. The conversions
/// ignore DateTime.Kind: a time in the profile's zone converts as if it were UTC, so profile
/// timestamps compare with the trusted time they were made from.
/// </summary>
public static class DateTimeExtensions
{
	public enum MonthOfYear
	{
		January = 1,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December,
	}

	public static readonly TimeSpan kOneDay = TimeSpan.FromDays(1);

	private static readonly DateTime kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static long ToUnixTimestamp(this DateTime time)
	{
		return (long)Math.Floor((time - kEpoch).TotalSeconds);
	}

	/// <summary>
	/// A duration in whole seconds.
	/// </summary>
	public static long ToUnixTimestamp(this TimeSpan time)
	{
		return (long)Math.Floor(time.TotalSeconds);
	}

	public static DateTime ToDateTimeFromUnixTimestamp(this long timestamp)
	{
		return kEpoch.AddSeconds(timestamp);
	}

	/// <summary>
	/// The part of the duration within one day: 26 hours gives 2 hours.
	/// </summary>
	public static TimeSpan TimeOfDay(this TimeSpan time)
	{
		return TimeSpan.FromTicks(((time.Ticks % kOneDay.Ticks) + kOneDay.Ticks) % kOneDay.Ticks);
	}
}
