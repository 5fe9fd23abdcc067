using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selling some of one item for its gold price each.
/// </summary>
public class SellItemWindow : ControlModal
{
	[SerializeField] protected Slider amountSlider;

	ItemInstance item;

	public void Init(ItemInstance item)
	{
		this.item = item;
		amountSlider.minValue = 1;
		amountSlider.maxValue = item.Amount;
		amountSlider.value = 1;
	}

	/// <summary>
	/// The sell button.
	/// </summary>
	public void Sell()
	{
		R.services.itemService.SellItem(item.item.name, (int)amountSlider.value);
		Close();
	}
}
