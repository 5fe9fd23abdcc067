/*
 * Builds a rewards popup from currency amounts and item instances by cloning hidden template
 * children next to their templates, then widens the window when the item list is long.
 */
using System.Collections.Generic;
using UnityEngine;
using NetworkProtocol;
using NetworkProtocol.Inventory;

public class RewardsInform : ControlWithBackButtonHandler
{
	[SerializeField]
	protected RectTransform windowRect;
	[SerializeField]
	protected float itemWidthWithSpacing;
	[SerializeField]
	protected int itemsCountWhenStartToExpand;

	[SerializeField]
	private IconWithAmount currencyPrefab;
	[SerializeField]
	private ItemIconCommon itemPrefab;
	/// <summary>
	/// Each template is hidden after cloning, and currencies with an amount of zero or less are
	/// skipped.
	/// </summary>
	public void Init(List<Currency> currencies, List<ItemInstance> rewards)
	{
		if (currencies != null) {
			foreach (var currency in currencies) {
				if (currency.Amount > 0) {
					IconWithAmount currencyIcon = Instantiate(currencyPrefab);
					currencyIcon.SetParent(currencyPrefab.transform.parent);
					currencyIcon.icon = currency.ToCurrencyItem().item.Icon;
					currencyIcon.count = currency.Amount.ToString();
				}
			}
		}
		currencyPrefab.SetActive(false);
		if (rewards != null) {
			foreach (ItemInstance itemInstance in rewards) {
				var item = Scene.Instantiate<ItemIconCommon>(itemPrefab);
				item.itemInstance = itemInstance;
				item.showAsCraftInfo = false;
				item.transform.SetParent(itemPrefab.transform.parent, false);
			}
		}
		itemPrefab.gameObject.SetActive(false);

		// For example, 7 items with expansion starting at 5 add two item widths to the window.
		if (rewards != null && rewards.Count > itemsCountWhenStartToExpand) {
			Vector2 size = windowRect.sizeDelta;
			size.x += (rewards.Count - itemsCountWhenStartToExpand) * itemWidthWithSpacing;
			windowRect.sizeDelta = size;
		}
	}
}
