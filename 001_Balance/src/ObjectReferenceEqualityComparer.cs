using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Compares objects to determine if they are by reference equal
/// </summary>
public class ObjectReferenceEqualityComparer<T> : EqualityComparer<T> where T : class
{
	/// <summary>
	/// Gets the default reference comparer
	/// </summary>
	private static IEqualityComparer<T> _defaultComparer;

	public static IEqualityComparer<T> Default
	{
		get
		{
			// Lazily created and not thread safe; concurrent first calls may build separate,
			// equivalent instances.
			if (_defaultComparer == null)
			{
				_defaultComparer = new ObjectReferenceEqualityComparer<T>();
			}

			return _defaultComparer;
		}
	}

	public override bool Equals (T x, T y)
	{
		return ReferenceEquals (x, y);
	}

	public override int GetHashCode (T obj)
	{
		// Uses the identity hash, ignoring any GetHashCode override, to stay consistent with
		// ReferenceEquals.
		return RuntimeHelpers.GetHashCode (obj);
	}
}
