/*
 * Detects a team level change by comparing the profile with a saved snapshot, then shows a
 * level-up window at the next non-battle start-window slot. On the first Update after the app is
 * initialized it makes sure the snapshot exists and runs one check; later checks run on each
 * profile update. A detected change re-snapshots and keeps the old profile until ShowStartWindow
 * takes it, and no further check runs while one is pending.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;

public class SquadLevelUpStartWindowProvider : MonoBehaviour, StartWindows.IStartWindowProvider
{
	private const string kTeamLevelUpSnapshotName = "level_snapshot";

	private PlayerProfile previousProfile;

	private bool initialized = false;

	void OnEnable()
	{
		if (R.sessionController)
		{
			R.sessionController.onProfileUpdated += OnProfileUpdated;
		}
	}

	void OnDisable()
	{
		if (R.sessionController)
		{
			R.sessionController.onProfileUpdated -= OnProfileUpdated;
		}
	}

	void Update()
	{
		if (!initialized && GameApp.Instance.IsInitialized)
		{
			initialized = true;
			if (R.profile.GetSnapshot(kTeamLevelUpSnapshotName) == null)
			{
				R.profile.MakeSnapshot(kTeamLevelUpSnapshotName);
			}
			OnProfileUpdated(R.profile);
		}
	}

	void OnProfileUpdated(PlayerProfile player)
	{
		if (!initialized || previousProfile != null)
		{
			return;
		}

		// With cheats enabled, checks are skipped while a touch or the left mouse button is held.
		if (CheatManager.Enabled && (Input.touchCount > 0 || Input.GetMouseButton(0)))
		{
			return;
		}

		PlayerProfile oldProfile = R.profile.GetSnapshot(kTeamLevelUpSnapshotName);
		if (oldProfile != null && oldProfile.Level != R.profile.Level)
		{
			R.profile.MakeSnapshot(kTeamLevelUpSnapshotName);
			previousProfile = oldProfile;
		}
		else
		{
			// With no level change, energy is copied into the snapshot so the old energy shown at
			// the next level-up is the last value seen before it.
			oldProfile.Energy.Value = player.Energy.Value;
		}
	}

	public StartWindows.IStartWindowHandle ShowStartWindow(StartWindows.StartWindowLocation location)
	{
		if (location == StartWindows.StartWindowLocation.Battle)
		{
			return null;
		}
		else if (previousProfile != null)
		{
			// Prepare window.
			string newInGameText = NewInGameWindow.GetNewInGameText(previousProfile, R.profile);
			NewInGameWindow newInGameWindow = null;
			if (!string.IsNullOrEmpty(newInGameText))
			{
				newInGameWindow = Scene.Instantiate(B.resources.windows.newInGameWindow);
				newInGameWindow.SetText(newInGameText);
				newInGameWindow.gameObject.SetActive(false);
			}

			SquadLevelUpWindow squadLevelUpWindow = Scene.Instantiate<SquadLevelUpWindow>(B.resources.windows.squadLevelUpWindow);
			// A features window, when there is text for one, starts hidden and is activated by the
			// level-up window on close; the returned handle then tracks it, so the start sequence
			// lasts until it too is gone.
			squadLevelUpWindow.Init(previousProfile, R.profile, !newInGameWindow ? null : newInGameWindow.gameObject);

			previousProfile = null;

			// Display window.
			return new StartWindowGameObjectHandle(!newInGameWindow ? squadLevelUpWindow.gameObject : newInGameWindow.gameObject);
		}
		return null;
	}
}
