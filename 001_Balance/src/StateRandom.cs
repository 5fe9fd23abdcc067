/// <summary>
/// The battle's random source. It is seeded and its own algorithm (SplitMix64), so a battle replays
/// the same on every platform from its seed; NumberOfInvokes counts the draws, so client and
/// server can check they stay in step, and a second constructor argument skips that many draws.
/// </summary>
public class StateRandom : System.Random
{
	private ulong state;

	public int NumberOfInvokes { get; private set; }

	public StateRandom(int seed, int numberOfInvokes)
	{
		state = (uint)seed;
		for (var i = 0; i < numberOfInvokes; i++)
			NextULong();
	}

	private ulong NextULong()
	{
		NumberOfInvokes++;
		var z = state += 0x9E3779B97F4A7C15UL;
		z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
		z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
		return z ^ (z >> 31);
	}

	/// <summary>
	/// In [0, 1).
	/// </summary>
	public override double NextDouble()
	{
		return (NextULong() >> 11) * (1.0 / (1UL << 53));
	}

	/// <summary>
	/// In [0, int.MaxValue).
	/// </summary>
	public override int Next()
	{
		return (int)(NextULong() % int.MaxValue);
	}

	/// <summary>
	/// In [0, maxValue); 0 when maxValue is 0 or less.
	/// </summary>
	public override int Next(int maxValue)
	{
		return maxValue <= 0 ? 0 : (int)(NextULong() % (ulong)maxValue);
	}

	/// <summary>
	/// In [minValue, maxValue); minValue when the range is empty.
	/// </summary>
	public override int Next(int minValue, int maxValue)
	{
		return minValue + Next(maxValue - minValue);
	}

	public bool NextBool()
	{
		return (NextULong() & 1) == 1;
	}
}
