/*
 * Shows a challenge's caption and a description with its available days filled in, and lays out
 * the first level's rewards as icons. Each reward icon is a copy of a template icon placed under
 * the same parent, and the template is hidden afterwards. Pressing an icon replaces any open loot
 * tooltip, and releasing it only closes the tooltip.
 */
using UnityEngine;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using Balance;
using System;
using UnityEngine.UI;

public class ChallengeInfoWindow : ControlModal
{
	[SerializeField]
	private ItemIconCommon itemIcon;
	[SerializeField]
	private Text caption;
	[SerializeField]
	private Text description;

	private LootInfoControl lootInfo;

	public void Init(string name)
	{
		Challenge settings = R.profile.Challenges.GetSettings(name);
		caption.text = settings.caption;

		string daysList = string.Empty;

		foreach (DayOfWeek dayOfWeek in settings.availableAtDays)
		{
			// Shifts today by the day difference to get a date in the current week with that day,
			// e.g. today Wednesday (3) and Monday (1) gives AddDays(-2), a Monday.
			daysList += ConvertDayOfWeekToChallengeDay (DateTime.Today.AddDays ((int)dayOfWeek - (int)DateTime.Today.DayOfWeek).DayOfWeek) + ", ";
		}

		// TrimEnd strips trailing commas and spaces as a character set, dropping the last
		// separator. An empty day list stays empty.
		daysList = daysList.TrimEnd(", ".ToCharArray());

		// The description is a format string whose {0} receives the joined day names.
		description.text = string.Format (settings.description, daysList);

		if (itemIcon != null)
		{
			// Only rewards of levels[0] are shown, so settings need at least one level.
			foreach (RewardProbability rewardProbability in settings.levels[0].rewardTable.rewards)
			{
				ItemIconCommon itemIconInWindow = (ItemIconCommon)Instantiate (itemIcon);

				itemIconInWindow.SetParent(itemIcon.transform.parent);
				ItemInstance item = new ItemInstance();
				item.item = rewardProbability.item.item;
				item.Amount = rewardProbability.item.amount;
				itemIconInWindow.itemInstance = item;

				// The handler receives the touched icon's item, and pressed tells a press from a
				// release.
				itemIconInWindow.onTouchAction = (i, pressed) => 
				{
					if (lootInfo != null)
						Destroy(lootInfo.gameObject);
					
					if (pressed)
					{
						lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
						lootInfo.InitWithInventoryAmount(i);
					}
				};
			}
			itemIcon.SetActive(false);
		}
	}

	public static string ConvertDayOfWeekToChallengeDay (DayOfWeek dayOfWeek)
	{
		switch (dayOfWeek)
		{
		case DayOfWeek.Monday:
			return LC.T("challenge_monday");
			
		case DayOfWeek.Tuesday:
			return LC.T("challenge_tuesday");
			
		case DayOfWeek.Wednesday:
			return LC.T("challenge_wednesday");
			
		case DayOfWeek.Thursday:
			return LC.T("challenge_thursday");
			
		case DayOfWeek.Friday:
			return LC.T("challenge_friday");
			
		case DayOfWeek.Saturday:
			return LC.T("challenge_saturday");
			
		case DayOfWeek.Sunday:
			return LC.T("challenge_sunday");
			
		default:
			throw new ArgumentException("Invalid dayOfWeek value: " + dayOfWeek);
		}
	}
}
