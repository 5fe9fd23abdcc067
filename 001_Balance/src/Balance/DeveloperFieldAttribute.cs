using System;

namespace Balance
{
	/// <summary>
	/// Marks a balance field that only developers tune; it has no effect at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DeveloperFieldAttribute : Attribute
	{
	}
}
