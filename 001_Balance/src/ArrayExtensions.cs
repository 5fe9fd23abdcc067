using System;

/// <summary>
/// List-style searches and changes on arrays; a change returns a new array.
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

	public static int FindIndex<T>(this T[] array, Predicate<T> match)
	{
		return Array.FindIndex(array, match);
	}

	public static void ForEach<T>(this T[] array, Action<T> action)
	{
		Array.ForEach(array, action);
	}

	/// <summary>
	/// The item at index, or value when index is outside the array.
	/// </summary>
	public static T ElementAtOrValue<T>(this T[] array, int index, T value)
	{
		return index >= 0 && index < array.Length ? array[index] : value;
	}

	/// <summary>
	/// A new array without the item at index.
	/// </summary>
	public static T[] RemoveAt<T>(this T[] array, int index)
	{
		var result = new T[array.Length - 1];
		Array.Copy(array, 0, result, 0, index);
		Array.Copy(array, index + 1, result, index, array.Length - index - 1);
		return result;
	}

	/// <summary>
	/// A new array with the item added at the end.
	/// </summary>
	public static T[] AddElementToTail<T>(this T[] array, T item)
	{
		var result = new T[array.Length + 1];
		Array.Copy(array, result, array.Length);
		result[array.Length] = item;
		return result;
	}
}
