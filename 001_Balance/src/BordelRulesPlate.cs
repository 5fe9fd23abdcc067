/*
 * Sets a text field, on Start, to the localized rules string with the reset hour and the
 * results-review hour inserted as HH:00 times.
 */
using UnityEngine;
using Balance;

public class BordelRulesPlate : MonoBehaviour
{
	[SerializeField] protected UnityEngine.UI.Text rulesText;

	protected void Start()
	{
		// D2 pads the hour to two digits, so hour 5 becomes "05:00".
		var start = string.Format("{0:D2}:00", B.gameSettings.timeZone.resetHour);
		var end = string.Format("{0:D2}:00", B.gameSettings.arena.resultsReviewHour);
		rulesText.text = LC.T("brothel_rules", start, end);
	}
}
