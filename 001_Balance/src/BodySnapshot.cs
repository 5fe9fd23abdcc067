/// <summary>
/// Names of the profile snapshots kept by PlayerProfile.MakeSnapshot.
/// </summary>
public static class BodySnapshot
{
	/// <summary>
	/// The snapshot battles and rewards take before they change the profile.
	/// </summary>
	public const string IdDefault = "default";
}
