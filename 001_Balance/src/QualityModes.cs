using UnityEngine;

/// <summary>
/// Quality settings the player chose, kept between runs, and which quality levels this device
/// handles safely.
/// </summary>
public class QualityModes : SingletonScriptableObject<QualityModes>
{
	const string kQualityLevelKey = "QualityLevel";
	const string kPowerSaveModeKey = "PowerSaveMode";

	/// <summary>
	/// Levels above this one may be too heavy for the device.
	/// </summary>
	[SerializeField] private int maxSafeQualityLevel = 2;

	public bool IsPowerSaveMode
	{
		get { return PlayerPrefs.GetInt(kPowerSaveModeKey, 0) != 0; }
	}

	public bool IsQualityLevelSafeToUse(int level)
	{
		return level <= maxSafeQualityLevel;
	}

	public void SaveQualityLevel(int level)
	{
		PlayerPrefs.SetInt(kQualityLevelKey, level);
	}

	public void SavePowerSaveMode(bool enable)
	{
		PlayerPrefs.SetInt(kPowerSaveModeKey, enable ? 1 : 0);
	}
}
