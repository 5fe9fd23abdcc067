using Balance;

/// <summary>
/// Shortcuts into the GameSettings held by the balance singleton component; each call reads through
/// the instance again.
/// </summary>
public static class B
{
	public static GameSettings gameSettings
	{
		get { return SingletonComponent<GameBalanceSingletones>.Instance.GameSettings; }
	}

	public static CardSystemSettings cardSettings
	{
		get { return gameSettings.cardSettings; }
	}

	public static ItemSettings itemSettings
	{
		get { return gameSettings.itemSettings; }
	}

	public static BattleSettings battleSettings
	{
		// Maps to the field spelled battleSetings in GameSettings.
		get { return gameSettings.battleSetings; }
	}

	public static ResourcesSettings resources
	{
		get { return gameSettings.resourceSettings; }
	}

	public static HardStoreSettings store
	{
		get { return gameSettings.hardCurrecnyStoreSettings; }
	}

}
