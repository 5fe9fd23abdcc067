/*
 * Modal for buying a set number of tickets. Init must run before BuyTickets, since it fixes the
 * count and total price that the purchase checks and sends, and OnFocus redraws the price once it
 * exists.
 */
using Balance;
using NetworkProtocol;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuyTicketsWindow : ControlModal
{
	[SerializeField]
	protected Text ticketsCountText;
	[SerializeField]
	protected Text ticketsPriceText;


	private int requiredTickets;
	private Currency totalPrice;

	public void Init(int requiredTickets)
	{
		this.requiredTickets = requiredTickets;

		// Total is the per-ticket amount times the count, as free currency; for example 3 tickets
		// at 10 each give 30.
		totalPrice = new NetworkProtocol.Currency()
		{
			Type = B.gameSettings.shops.ticketCurrency.Type,
			Free = B.gameSettings.shops.ticketCurrency.Amount * requiredTickets,
		};

		ticketsCountText.text = LC.T("WindowBuyTicket_text_1", requiredTickets);
		ticketsPriceText.text = LC.T("WindowBuyTicket_text_2", StoreWindow.FormatPrice(totalPrice));
	}

	protected override void OnFocus()
	{
		base.OnFocus();

		if (totalPrice != null)
		{
			ticketsPriceText.text = LC.T("WindowBuyTicket_text_2", StoreWindow.FormatPrice(totalPrice));
		}
	}

	public void BuyTickets()
	{
		if (totalPrice == null)
		{
			throw new ArgumentException("Tickets price is not specified.");
		}

		if (!StoreWindow.CheckHasEnoughCurrency(totalPrice))
		{
			return;
		}

		R.services.storeService.BuyTickets(requiredTickets);
		Close();
	}

	/// <summary>
	/// Returns true when the profile holds enough tickets; otherwise it routes to adding the
	/// missing tickets and returns false.
	/// </summary>
	public static bool CheckHasEnoughTickets(int requiredTickets)
	{
		if (R.profile.TicketsCount >= requiredTickets)
		{
			return true;
		}

        SingletonComponent<GameGoTo>.Instance.AddTickets(requiredTickets);
		return false;
	}
}
