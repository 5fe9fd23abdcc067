using System;

namespace Balance
{
	/// <summary>
	/// Times of day, e.g. when a quest is available; each interval runs from begin up to end.
	/// </summary>
	[Serializable]
	public class Intervals
	{
		[Serializable]
		public class Interval
		{
			public TimeSpanContainer from;
			public TimeSpanContainer to;

			public TimeSpan begin { get { return from.timeSpan; } }
			public TimeSpan end { get { return to.timeSpan; } }
		}

		public Interval[] values;
	}

	public static class IntervalsExt
	{
		public static bool IsInsideInterval(this TimeSpan time, Intervals.Interval interval)
		{
			return time >= interval.begin && time < interval.end;
		}
	}
}
