/*
 * Shows the coins one exchange granted; when the crit modifier is above 1 it also shows the lucky
 * marker and appends the multiplier, as in "500 (x2)".
 */
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeAmberToSilverResultWindow : ControlModal
{
	[SerializeField]
	protected Text amberCountText;
	[SerializeField]
	protected GameObject luckyObject;

	public void Init(UseMidasResult useMidasResult)
	{
		amberCountText.text = useMidasResult.AddedCoinsCount.ToString();

		luckyObject.SetActive(false);
		if (useMidasResult.CritModifier > 1)
		{
			luckyObject.SetActive(true);
			amberCountText.text = string.Format("{0} (x{1})", useMidasResult.AddedCoinsCount, useMidasResult.CritModifier);
		}
	}
}
