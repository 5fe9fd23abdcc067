using System;

/// <summary>
/// Flag tests on [Flags] enums.
/// </summary>
public static class EnumExtensions
{
	/// <summary>
	/// True when every bit of option is set in options.
	/// </summary>
	public static bool IsOptionSet<T>(this T options, T option) where T : struct, Enum
	{
		var bits = Convert.ToInt64(option);
		return (Convert.ToInt64(options) & bits) == bits;
	}
}
