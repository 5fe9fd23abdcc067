/*
 * Write-only currency sink: setting the property updates the coins or crystals text that matches
 * the value's type, and any other type is ignored.
 */
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyView : MonoBehaviour
{
	public Text money;

	public Text crystals;

	public Currency currency
	{
		set
		{
			if (value.Type == CurrencyType.Coins)
			{
				money.text = value.Amount.ToString();
			}
			if (value.Type == CurrencyType.Crystals)
			{
				crystals.text = value.Amount.ToString();
			}
		}
	}
}
