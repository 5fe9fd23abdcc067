using System;
using System.Collections.Generic;

/// <summary>
/// Collection helpers of the game. The random ones take the caller's generator, so a battle drawing
/// from its StateRandom stays replayable.
/// </summary>
public static class CollectionExtensions
{
	private static readonly Random sharedRandom = new Random();

	/// <summary>
	/// Orders from the largest to the smallest.
	/// </summary>
	public class ReverseComparer<T> : IComparer<T> where T : IComparable<T>
	{
		public int Compare(T x, T y)
		{
			return y.CompareTo(x);
		}
	}

	/// <summary>
	/// The first item with the smallest key, or default when there are none.
	/// </summary>
	public static T FindMin<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key) where TKey : IComparable<TKey>
	{
		return Find(items, key, -1);
	}

	/// <summary>
	/// The first item with the largest key, or default when there are none.
	/// </summary>
	public static T FindMax<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key) where TKey : IComparable<TKey>
	{
		return Find(items, key, 1);
	}

	private static T Find<T, TKey>(IEnumerable<T> items, Func<T, TKey> key, int sign) where TKey : IComparable<TKey>
	{
		var found = false;
		var best = default(T);
		var bestKey = default(TKey);
		foreach (var item in items)
		{
			var itemKey = key(item);
			if (!found || itemKey.CompareTo(bestKey) * sign > 0)
			{
				found = true;
				best = item;
				bestKey = itemKey;
			}
		}
		return best;
	}

	public static T RandomChoice<T>(this IList<T> items, Random random)
	{
		return items[random.Next(items.Count)];
	}

	/// <summary>
	/// For choices outside the simulation (views, tools), which need not replay.
	/// </summary>
	public static T RandomChoice<T>(this IList<T> items)
	{
		return items.RandomChoice(sharedRandom);
	}

	/// <summary>
	/// count different items (fewer if there are fewer) in random order.
	/// </summary>
	public static T[] GetRandomArray<T>(this IList<T> items, int count, Random random)
	{
		var pool = new List<T>(items);
		count = Math.Min(count, pool.Count);
		var result = new T[count];
		for (var i = 0; i < count; i++)
		{
			var index = random.Next(pool.Count);
			result[i] = pool[index];
			pool.RemoveAt(index);
		}
		return result;
	}

	/// <summary>
	/// Keeps only the items from index start on, at most count of them.
	/// </summary>
	public static void TrimToRange<T>(this List<T> items, int start, int count)
	{
		start = Math.Min(start, items.Count);
		items.RemoveRange(0, start);
		if (items.Count > count)
			items.RemoveRange(count, items.Count - count);
	}

	/// <summary>
	/// True when the two share at least one item.
	/// </summary>
	public static bool IsIntersect<T>(this IEnumerable<T> items, IEnumerable<T> others)
	{
		var set = new HashSet<T>(items);
		foreach (var other in others)
			if (set.Contains(other))
				return true;
		return false;
	}

	public static void Shuffle<T>(this IList<T> items, Random random)
	{
		for (var i = items.Count - 1; i > 0; i--)
		{
			var j = random.Next(i + 1);
			var item = items[i];
			items[i] = items[j];
			items[j] = item;
		}
	}

	/// <summary>
	/// The item at index, counting round from the start again past the end.
	/// </summary>
	public static T GetCircular<T>(this IList<T> items, int index)
	{
		return items[index % items.Count];
	}

	/// <summary>
	/// The value under key, added as new TValue() first if missing.
	/// </summary>
	public static TValue TryGetOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
	{
		TValue value;
		if (!dictionary.TryGetValue(key, out value))
		{
			value = new TValue();
			dictionary.Add(key, value);
		}
		return value;
	}

	/// <summary>
	/// The index of the first item that matches, or -1.
	/// </summary>
	public static int FindIndex<T>(this IList<T> items, Predicate<T> match)
	{
		for (var i = 0; i < items.Count; i++)
		{
			if (match(items[i]))
				return i;
		}
		return -1;
	}

	public static List<T> FindAll<T>(this IEnumerable<T> items, Predicate<T> match)
	{
		var result = new List<T>();
		foreach (var item in items)
		{
			if (match(item))
				result.Add(item);
		}
		return result;
	}

	/// <summary>
	/// Puts every pair into the dictionary; a key it has already gets the new value.
	/// </summary>
	public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
	{
		foreach (var item in items)
			dictionary[item.Key] = item.Value;
	}
}
