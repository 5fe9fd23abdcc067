using System;

/// <summary>
/// Counts overlapping requests (++ adds one, -- removes one) and calls onChange(true) when the count
/// leaves zero and onChange(false) when it returns to zero; a -- at zero does nothing.
/// </summary>
public class ZeroCounterTrigger
{
	private readonly Action<bool> onChange;
	private int count;

	public ZeroCounterTrigger(Action<bool> onChange)
	{
		this.onChange = onChange;
	}

	public bool isActive { get { return count > 0; } }

	/// <summary>
	/// Drops every request at once.
	/// </summary>
	public void Clear()
	{
		if (count == 0)
			return;
		count = 0;
		onChange(false);
	}

	public static ZeroCounterTrigger operator ++(ZeroCounterTrigger trigger)
	{
		if (++trigger.count == 1)
			trigger.onChange(true);
		return trigger;
	}

	public static ZeroCounterTrigger operator --(ZeroCounterTrigger trigger)
	{
		if (trigger.count == 0)
			return trigger;
		if (--trigger.count == 0)
			trigger.onChange(false);
		return trigger;
	}

	public static implicit operator bool(ZeroCounterTrigger trigger)
	{
		return trigger.isActive;
	}
}
