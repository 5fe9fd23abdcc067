/*
 * Yes/no window for a currency shortfall that shows the given currency's icon and amount, with a
 * buy action that leads to adding crystals or coins.
 */
using Balance;
using System;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughMoneyWindow : WindowYesNo
{
	[SerializeField]
	protected IconWithAmount icon;
	[SerializeField]
	protected GameObject closeButton;

	public void Init(NetworkProtocol.Currency currency)
	{
		MessageBox.YesNo yesNo = new MessageBox.YesNo();
		yesNo.messageText = LC.T("not_enough_money");
		yesNo.confirmBtnText = LC.T("buy_button");
		yesNo.cancelBtnText = LC.T("ok");
		yesNo.confirmAction = delegate
		{
			switch (currency.Type)
			{
				case CurrencyType.Crystals:
					SingletonComponent<GameGoTo>.Instance.AddCrystals();
					break;
				case CurrencyType.Coins:
					SingletonComponent<GameGoTo>.Instance.AddCoins();
					break;
			}
		};
		Init(yesNo);

		// Only crystals and coins have a buy path, so for any other type the buy and close buttons
		// are hidden and just the cancel button is left.
		bool showConfirmButton = currency.Type == CurrencyType.Crystals || currency.Type == CurrencyType.Coins;
		confirmBtn.gameObject.SetActive(showConfirmButton);
		closeButton.gameObject.SetActive(showConfirmButton);
		cancelBtn.gameObject.SetActive(!showConfirmButton);

		ItemStack itemStack = currency.ToCurrencyItem();

		this.icon.icon = itemStack.item.Icon;
		this.icon.count = itemStack.amount.ToString();
	}
}
