using System;

/// <summary>
/// A duration as balance data: whole days, hours, minutes and seconds.
/// </summary>
[Serializable]
public class TimeSpanContainer
{
	public int days;
	public int hours;
	public int minutes;
	public int seconds;

	public TimeSpan timeSpan { get { return new TimeSpan(days, hours, minutes, seconds); } }

	public static implicit operator TimeSpan(TimeSpanContainer container)
	{
		return container.timeSpan;
	}
}
