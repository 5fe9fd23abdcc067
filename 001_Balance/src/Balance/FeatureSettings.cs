using System;

namespace Balance
{
	/// <summary>
	/// Game settings section for optional features; this build has none to switch.
	/// </summary>
	[Serializable]
	public class FeatureSettings
	{
	}
}
