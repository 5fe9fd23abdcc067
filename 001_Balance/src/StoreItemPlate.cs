/*
 * Store entry for a real-money item. Init fills caption, description, icon and sale badge, sending
 * subscription items to a variant that reads the VIP upgrade level and may animate a notification.
 * Both paths start a coroutine that fetches the store price, and OnBuy opens the matching purchase
 * window with the same item, offer flag and callback.
 */
using Balance;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemPlate : MonoBehaviour
{
	[SerializeField]
	private StoreItemWindow buyItemWindow;
	[SerializeField]
	private StoreItemWindow buySubsriptionItemWindow;
	[SerializeField]
	private StoreItemWindow buySubsriptionUpgradeItemWindow;
	[SerializeField]
	private GameObject sale;
	[SerializeField]
	private Text caption;
	[SerializeField]
	private Text desription;
	[SerializeField]
	private Text price;
	[SerializeField]
	private Image icon;
	[SerializeField]
	private NotificationIcon notification;
	[NonSerialized]
	private HardCurrencyItem item;
	private bool oneTimeOffer;
	private Action onBought;
	
	public void Init(HardCurrencyItem item, bool oneTimeOffer, Action onBought)
	{
		if (item is HardSubscriptionItem)
		{
			InitSubscription((HardSubscriptionItem)item, oneTimeOffer, onBought);
			return;
		}

		sale.SetActive(oneTimeOffer);

		this.item = item;
		this.oneTimeOffer = oneTimeOffer;
		this.onBought = onBought;
		caption.text = item.caption;
		desription.text = item.Description(R.profile, oneTimeOffer);
		icon.sprite = item.icon;
		StartCoroutine(SetPrice());
	}

	private void InitSubscription(HardSubscriptionItem item, bool oneTimeOffer, Action onBought)
	{
		sale.SetActive(oneTimeOffer);

		this.item = item;
		this.oneTimeOffer = oneTimeOffer;
		this.onBought = onBought;
		caption.text = item.GetCaption(R.profile.VipStatus.UpgradeLevel);
		desription.text = item.GetDescription(R.profile.VipStatus.UpgradeLevel);
		icon.sprite = item.GetIcon(R.profile.VipStatus.UpgradeLevel);
		StartCoroutine(SetPrice());

		if (notification)
		{
			// The badge is shown and animated only when both the profile flag and the item allow
			// it.
			notification.Active = R.profile.VipStatus.ShowNotification && item.canShowNotification;
			if (R.profile.VipStatus.ShowNotification && item.canShowNotification)
			{
				B.resources.prefabs.AnimateNotification(notification);
			}
		}
	}

	/// <summary>
	/// Waits frame by frame until billing is available, then polls product inventory; on success it
	/// shows the store price, otherwise it logs a miss and leaves the last dot string in place.
	/// </summary>
	IEnumerator SetPrice()
	{
		price.text = LC.T("price_not_available");
		while (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable)
		{
			yield return null;
		}

		int cnt = 0;
		while (SingletonComponent<InAppPurchaseManager>.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available)
		{
			// The counter is incremented first, so counts 1, 2, 3 give 2, 3, 1 dots, cycling every
			// quarter second.
			price.text = new string('.', ++cnt % 3 + 1);
			yield return new WaitForSeconds(0.25f);
		}

		OnePF.SkuDetails detail = SingletonComponent<InAppPurchaseManager>.Instance.GetPurchaseInfo(item.productId);

		if (detail != null)
		{
			price.text = LC.T("buy_cost_button", detail.Price);
		}
		else
		{
			LogModule<LogModuleConfigs.Global>.e("Can't find puchase detail for " + item.productId);
		}
	}

	public void OnBuy()
	{
		StoreItemWindow window = null;

		if (item is HardSubscriptionItem)
		{
			// Inside the subscription branch an upgrade item gets the upgrade window and any other
			// subscription the plain subscription window; non-subscription items get the basic
			// window.
			window = Scene.Instantiate(item is HardSubscriptionUpgradeItem ? buySubsriptionUpgradeItemWindow : buySubsriptionItemWindow);
		}
		else
		{
			window = Scene.Instantiate(buyItemWindow);
		}
		
		window.Init(item, oneTimeOffer, onBought);
	}
}
