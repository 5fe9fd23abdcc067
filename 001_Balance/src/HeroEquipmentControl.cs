/*
 * Shows a rank sprite and up to items.Length equipment icons, ignoring any extra equipment. Each
 * icon's touch handler destroys the loot info this control has open. On a press it opens a new one
 * for that item, so a control shows at most one at a time.
 */
using UnityEngine;
using Balance;

public class HeroEquipmentControl : MonoBehaviour
{
	[SerializeField] protected UnityEngine.UI.Image rank;
	[SerializeField] protected ItemIconCommon[] items;

	protected LootInfoControl lootInfo;

	public void Init(Sprite rankSprite, CardEquipments equipments)
	{
		rank.sprite = rankSprite;

		var i = 0;
		foreach (var item in equipments.items)
		{
			if (i >= items.Length)
			{
				break;
			}
			items[i].item = item;
			items[i].onTouchAction = (itm, pressed) =>
			{
				if (lootInfo != null)
				{
					Destroy(lootInfo.gameObject);
				}

				if (pressed)
				{
					lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
					lootInfo.InitWithInventoryAmount(itm);
				}
			};

			++i;
		}
	}
}
