using System;

/// <summary>
/// Small numeric helpers of the simulation; usable as extensions or as MathfExt.X(...).
/// </summary>
public static class MathfExt
{
	public static int ClampToZero(this int value) { return value < 0 ? 0 : value; }
	public static double ClampToZero(this double value) { return value < 0 ? 0 : value; }

	public static double Clamp(double value, double min, double max) { return value < min ? min : value > max ? max : value; }
	public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }

	/// <summary>
	/// Rounds half to even like the engine's Mathf.RoundToInt, so 2.5 gives 2 and 3.5 gives 4.
	/// </summary>
	public static int RoundToInt(this double value) { return (int)Math.Round(value); }

	/// <summary>
	/// Both bounds included.
	/// </summary>
	public static bool IsBetween(this int value, int min, int max) { return value >= min && value <= max; }
	public static bool IsBetween(this double value, double min, double max) { return value >= min && value <= max; }
}
