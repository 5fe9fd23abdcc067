/*
 * Static shortcuts into balance data. Each settings property reads GameSettings from the
 * GameBalanceSingletones component instance on every call and returns one of its sections.
 * audioClips returns the AudioClips balance singleton.
 */
using System.Collections.Generic;
using Balance;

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

	public static AudioClips audioClips
	{
		get { return SingletonBalanceObject<AudioClips>.Instance; }
	}

	/// <summary>
	/// Items of one kind, looked up among the balance items.
	/// </summary>
	public static IList<T> GetAll<T>() where T : Item
	{
		// Delegates to BalanceObject<Item>, so the constraint on T keeps the lookup within the
		// Item hierarchy.
		return BalanceObject<Item>.GetAll<T>();
	}

}
