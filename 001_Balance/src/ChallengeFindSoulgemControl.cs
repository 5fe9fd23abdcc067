/*
 * Works as a template. Init returns true at once if a sibling under the same parent is already an
 * initialized copy. Otherwise it searches Church challenges for a level whose reward table
 * contains the item. On a hit it clones itself into the same parent, stores the unlock results on
 * the clone and hides itself. The clone's button is interactable only when a matching level is
 * unlocked, the challenge is available today and the player has reached the church unlock level.
 * OnOpenChallenge then goes to the church, or shows a tooltip saying why not.
 */
using System;
using System.Linq;
using UnityEngine;

public class ChallengeFindSoulgemControl : MonoBehaviour
{
	[SerializeField] protected UnityEngine.UI.Button button;

	private bool initialized;
	private bool hasUnlockedLevel;

	public bool Init(Balance.Item item)
	{
		foreach (Transform child in transform.parent)
		{
			var controller = child.gameObject.GetComponent<ChallengeFindSoulgemControl>();
			if (controller && controller.initialized)
			{
				// Only one in each location
				return true;
			}
		}

		gameObject.SetActive(true);

		var challenges = B.gameSettings.challenges.FindAll(x => x.type == Balance.Challenge.Type.Church);
		if (challenges.Length == 0)
		{
			return false;
		}

		var itemIsDrop = false;

		bool hasAllAvailableForToday = false;
		// This local shadows the field; the field is only written on the clone.
		bool hasUnlockedLevel = false;
		bool unlocked;
		bool isAvailableToday;
		foreach (Balance.Challenge challenge in challenges)
		{
			isAvailableToday = R.profile.Challenges.IsAvailableToday(challenge.name);
			foreach (Balance.Challenge.ChalangeEntry chalange in challenge.levels)
			{
				foreach (Balance.RewardProbability prob in chalange.rewardTable.rewards)
				{
					if (prob.item.item == item)
					{
						itemIsDrop = true;
						unlocked = chalange.unlockAtLevel <= R.profile.Level;
						hasUnlockedLevel |= unlocked;
						hasAllAvailableForToday |= isAvailableToday && unlocked;
						// Only the first matching reward in a level is checked. Scanning moves on
						// through further levels and challenges until a match that is both
						// unlocked and available today is found.
						break;
					}
				}
				if (hasAllAvailableForToday)
				{
					break;
				}
			}
			if (hasAllAvailableForToday)
			{
				break;
			}
		}

		// Item can appear from switched off locations
		if (!itemIsDrop)
		{
			gameObject.SetActive(false);
			return false;
		}

		//only if unlock church in brother
		var churchIsUnlocked = R.profile.Level >= B.gameSettings.churchUnlockLevel;
		// Even an unlocked challenge level counts for nothing until the church itself is unlocked.
		hasUnlockedLevel &= churchIsUnlocked;
		hasAllAvailableForToday &= churchIsUnlocked;

		// The flags go on the clone, not on this object, so the template stays uninitialized and
		// hidden.
		var obj = Instantiate(this);
		obj.transform.SetParent(transform.parent);

		obj.initialized = true;
		obj.hasUnlockedLevel = hasUnlockedLevel;
		obj.button.interactable = hasAllAvailableForToday;

		gameObject.SetActive(false);
		return true;
	}

	public void OnOpenChallenge()
	{
		if (!button.interactable)
		{
			// A locked level shows the low-level text. An unlocked level that is not available
			// today shows the unavailable text.
			GlobalTextTooltip.Show(LC.T(hasUnlockedLevel ? "where_to_get_window_challenge_unavailable" : "where_to_get_window_challenge_low_level"));
			return;
		}

		SingletonComponent<GameGoTo>.Instance.Church();
	}
}
