/// <summary>
/// Codes for DeathEvent.deathType, which is an int.
/// </summary>
public static class DeathType
{
	public const int Default = 0;
}
