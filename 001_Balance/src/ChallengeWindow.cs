/*
 * Fills a fixed set of slots with the challenges of one type, in settings order, showing each
 * one's hero card and caption. A challenge not available today gets a paused, greyed hero, and its
 * button opens an info window. An available one opens difficulty selection and gets an unlock
 * effect unless it is EggsOfFate. OnFocus repeats the availability check on the stored list and
 * rebinds the buttons, without adding unlock effects again.
 */
using UnityEngine;
using System.Collections;
using System;
using Balance;
using NetworkProtocol.Cards;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class ChallengeWindow : ControlModal
{
	private IEnumerable<Challenge> settings;

	[SerializeField]
	private HelpWindow helpWindow;

	[SerializeField]
	private SelectDifficultyWindow selectDifficultyPrefab;
	[SerializeField]
	private StartBattleTrialWindow customStartBattleWindowPrefab;
	[SerializeField]
	private ChallengeInfoWindow challengeInfoPrefab;
	[SerializeField]
	private Animator unlockedChallengeAnimation;
	[SerializeField]
	private ChallengeInfo[] challenges;
	
	public void Init(Challenge.Type type)
	{
		settings = B.gameSettings.challenges.FindAll (x => x.type == type);
		
		int challengeCounter = 0;
		foreach (var s in settings)
		{
			// Challenges beyond the number of slots are dropped.
			if (challengeCounter >= challenges.Length)
				break;
			
			string name = s.name;
			bool locked = !R.profile.Challenges.IsAvailableToday (name);

			ChallengeInfo info = challenges[challengeCounter];
			if (!locked && type!= Challenge.Type.EggsOfFate)
			{
				// The effect keeps its prefab local position after being reparented under the
				// hero.
				Animator unlockAnimation = Scene.Instantiate(unlockedChallengeAnimation);
				var pos = unlockAnimation.transform.localPosition;
				unlockAnimation.transform.SetParent(info.battleHero.transform, false);
				unlockAnimation.transform.localPosition = pos;
			}
			info.battleHero.Init (new CardInstance (0, s.card, 1));
			info.battleHero.gameObject.SetLayerRecursively ("UI");
			// The hero's renderers take this window's canvas sorting layer and order, so they draw
			// with the window's UI.
			info.battleHero.gameObject.UpdateSortingLayer (GetComponent<Canvas> ().sortingLayerName);
			info.battleHero.gameObject.UpdateSortingOrder (GetComponent<Canvas> ().sortingOrder);
			if (locked)
			{
				info.battleHero.animationPlayer.PauseAnimation ();
				// A zero-duration tween applies the grey tint immediately.
				info.battleHero.gameObject.DOColor (new Color(0.5f, 0.5f, 0.5f), (0f));
			}
			info.text.text = s.caption;
			info.button.onClick.RemoveAllListeners();
			// name and locked are declared inside the loop, so each button's closure keeps its own
			// values from this pass.
			info.button.onClick.AddListener (() =>
			{
				if (!locked)
				{
					OpenChallenge(name);
				}
				else
				{
					ShowInfo (name);
				}
			});
			challengeCounter ++;
		}
	}

	private void OpenChallenge(string name)
	{
		var selectDifficultyWindow = Scene.Instantiate (selectDifficultyPrefab);
		selectDifficultyWindow.Init (name, customStartBattleWindowPrefab);
	}

	private void ShowInfo(string name)
	{
		var infoWindow = Scene.Instantiate (challengeInfoPrefab);
		infoWindow.Init (name);
	}

	public void ShowHelp()
	{
		helpWindow.EggsOfFateHelp ();
	}

	/// <summary>
	/// Relies on Init having run, since settings is only assigned there. A hero greyed earlier is
	/// not restored here if its challenge becomes available.
	/// </summary>
	protected override void OnFocus()
	{
		base.OnFocus ();
		int challengeCounter = 0;
		foreach (var s in settings)
		{
			if (challengeCounter >= challenges.Length)
				break;
			
			string name = s.name;
			bool locked = !R.profile.Challenges.IsAvailableToday (name);
			ChallengeInfo info = challenges[challengeCounter];
			if (locked) { 
				info.battleHero.animationPlayer.PauseAnimation ();
				info.battleHero.gameObject.DOColor (new Color(0.5f, 0.5f, 0.5f), (0f));
			}
			info.button.onClick.RemoveAllListeners();
			info.button.onClick.AddListener (() => {
				if (!locked) {
					OpenChallenge (name);
				} else {
					ShowInfo (name);
				}
			});
			challengeCounter ++;
		}
	}

	/// <summary>
	/// One serialized slot: its caption text, click button and hero display.
	/// </summary>
	[Serializable]
	public class ChallengeInfo
	{
		public Text text;
		public Button button;
		public BattleHero battleHero;
	}
}
