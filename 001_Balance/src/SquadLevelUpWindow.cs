/*
 * Modal comparing team stats before and after a level-up: level, current energy, max energy and
 * max hero level for the old and new profiles, plus the next modes to unlock, and it plays the
 * level-up sound. Closing first activates the optional features window passed to Init, then closes
 * itself.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class SquadLevelUpWindow : ControlModal
{
	[SerializeField]
	protected Text oldSquadLevel;
	[SerializeField]
	protected Text oldCurrentEndurance;
	[SerializeField]
	protected Text oldMaxEndurance;
	[SerializeField]
	protected Text oldMaxHeroLevel;
	[SerializeField]
	protected Text newSquadLevel;
	[SerializeField]
	protected Text newCurrentEndurance;
	[SerializeField]
	protected Text newMaxEndurance;
	[SerializeField]
	protected Text newMaxHeroLevel;
	[SerializeField]
	protected Text nextModes;
	GameObject openedGameFeaturesWindow;

	public void Init(PlayerProfile oldProfile, PlayerProfile newProfile, GameObject openedGameFeaturesWindow)
	{
		this.openedGameFeaturesWindow = openedGameFeaturesWindow;
		oldSquadLevel.text = oldProfile.Level.ToString();
		oldCurrentEndurance.text = oldProfile.Energy.Value.ToString();
		// Old max energy is looked up in balance settings at the old level, while the new max is
		// read from the live profile's energy state.
		oldMaxEndurance.text = B.gameSettings.maxEnergy.GetInt(oldProfile.Level, B.gameSettings.maxTeamLevel).ToString();
		oldMaxHeroLevel.text = B.gameSettings.cardSettings.maxHeroLevel(oldProfile.Level).ToString();

		newSquadLevel.text = newProfile.Level.ToString();
		newCurrentEndurance.text = newProfile.Energy.Value.ToString();
		newMaxEndurance.text = newProfile.Energy.MaxEnergy.ToString();
		newMaxHeroLevel.text = B.gameSettings.cardSettings.maxHeroLevel(newProfile.Level).ToString();

		nextModes.text = NewInGameWindow.GetNextInGameText(newProfile);

		SingletonComponent<SoundManager>.Instance.PlaySound(Balance.SingletonBalanceObject<AudioClips>.Instance.levelUp);
	}

	protected override void DoClose()
	{
		if (openedGameFeaturesWindow)
		{
			openedGameFeaturesWindow.SetActive(true);
		}
		base.DoClose();
	}
}
