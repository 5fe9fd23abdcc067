/*
 * Lets the player pick a difficulty for a named challenge and greys each button whose level
 * requirement exceeds the profile level. A one-second repeating timer shows either the remaining
 * attempts or, when fighting isn't allowed yet, the time to the next refill. Selection checks the
 * level requirement, then spent attempts, then the refill wait, and shows a tooltip for the first
 * that fails. Otherwise it opens the trial start window and closes itself when that window closes.
 */
using System.Security;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SelectDifficultyWindow : ControlModal
{
	[SerializeField]
	private  StartBattleTrialWindow startBattleTrialWindowPrefab; 
	[SerializeField]
	private Text chances;
	[SerializeField]
	private Button[] buttons;
	[SerializeField]
	private Text timeRemain;
	private string  challengeName;

	public void Init(string name)
	{
		challengeName = name;
		int buttonCounter = 0;
		foreach (var level in R.profile.Challenges.GetSettings (challengeName).levels)
		{
			if (buttonCounter >= buttons.Length)
				break;
			
			// Buttons map to levels by position. Extra levels beyond the buttons are ignored.
			if (level.unlockAtLevel > R.profile.Level)				
				buttons[buttonCounter].gameObject.DOColor (new Color(0.5f, 0.5f, 0.5f), (0f));
			buttonCounter++;
		}

		RefreshTimer ();
		// The direct call fills the text before the first repeat. InvokeRepeating finds the method
		// by its name string, so renaming RefreshTimer silently stops the timer.
		InvokeRepeating("RefreshTimer",1f, 1f); 
	}	

	public void Init(string name, StartBattleTrialWindow customStartBattleTrialWindowPrefab)
	{
		// A null argument keeps the serialized default prefab.
		if (customStartBattleTrialWindowPrefab != null)
			startBattleTrialWindowPrefab = customStartBattleTrialWindowPrefab;

		Init (name);
	}

	private void RefreshTimer()
	{
		int count = R.profile.Challenges.Attempts(challengeName);
		// With zero attempts, the count is shown through the not-enough format and the timer is
		// hidden.
		if (count == 0)
		{
			chances.text = LC.T ("you_have_chance", LC.T ("not_enough_value_format", count));
			timeRemain.SetActive (false);
			chances.SetActive (true);
		}
		else
		{
			bool canFight = R.profile.Challenges.CanFight(challengeName);
			
			if (canFight)
			{
				chances.text = LC.T ("you_have_chance", count);
			}
			else
			{
				var remain = R.profile.Challenges.TimeUntilNextRefill (challengeName);
				// Only the minutes and seconds components are shown, e.g. 65 s gives "1:05", and 1
				// h 2 min 5 s also gives "2:05".
				timeRemain.text = LC.T("time_remain_to_unlock", 
				                       string.Format("{0}:{1:00}", remain.Minutes, remain.Seconds));
			}
			
			timeRemain.SetActive(!canFight);
			chances.SetActive(canFight);
		}
	}

	public void OnSelect (int difficulty)
	{
		var challengeSettings = R.profile.Challenges.GetSettings (challengeName);

		// difficulty must be a valid index into the challenge's levels.
		if (challengeSettings.levels [difficulty].unlockAtLevel > R.profile.Level)
		{
			GlobalTextTooltip.Show (LC.T ("unlock_at_level", challengeSettings.levels [difficulty].unlockAtLevel));
		}
		else if (R.profile.Challenges.IsAttemptsNotAvailable(challengeName))
		{
			GlobalTextTooltip.Show (LC.T ("challenge_max_attempts"));
		}
		else if (!R.profile.Challenges.CanFight(challengeName))
		{
			ShowTimeRemainWindow (challengeName);
		}
		else
		{
			var trialWindow = Scene.Instantiate(startBattleTrialWindowPrefab);
			trialWindow.Init (challengeName, difficulty);
			trialWindow.onClose += () => 
			{
				Close ();
			};
		}
	}

	private void ShowTimeRemainWindow(string challengeName)
	{
		var remain = R.profile.Challenges.TimeUntilNextRefill (challengeName);
		GlobalTextTooltip.Show(LC.T("time_remain_to_unlock", 
		                            string.Format("{0}:{1:00}", remain.Minutes, remain.Seconds)));
	}
}
