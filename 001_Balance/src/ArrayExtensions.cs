using System;

/// <summary>
/// List-style searches on arrays.
/// </summary>
public static class ArrayExtensions
{
	public static T Find<T>(this T[] array, Predicate<T> match)
	{
		return Array.Find(array, match);
	}

	public static T[] FindAll<T>(this T[] array, Predicate<T> match)
	{
		return Array.FindAll(array, match);
	}
}
