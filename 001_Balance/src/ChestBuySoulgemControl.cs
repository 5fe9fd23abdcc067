/*
 * Works as a template. Unless a sibling is already an initialized copy, Init checks the bronze and
 * gold chest tables for the item. On a hit it clones itself into the same parent, marks the clone
 * initialized and hides itself. Returning false means the item drops from neither chest.
 */
using System.Collections.Generic;
using UnityEngine;
using Balance;

public class ChestBuySoulgemControl : MonoBehaviour
{
	private bool initialized;

	public bool Init(Item item)
	{
		foreach (Transform child in transform.parent)
		{
			var controller = child.gameObject.GetComponent<ChestBuySoulgemControl>();
			if (controller && controller.initialized)
			{
				// Only one in each location
				return true;
			}
		}

		gameObject.SetActive(true);

		bool itemIsDrop = false;

		foreach (var chest in chests)
		{
			foreach (var prob in chest.probabilities)
			{
				if (prob.item.item == item)
				{
					itemIsDrop = true;
					break;
				}
			}

			if (itemIsDrop)
			{
				break;
			}
		}

		if (!itemIsDrop)
		{
			gameObject.SetActive(false);
			return false;
		}

		var obj = Instantiate(this);
		obj.transform.SetParent(transform.parent);
		obj.initialized = true;

		gameObject.SetActive(false);
		return true;
	}

	/// <summary>
	/// Yields the bronze table and then the gold table, read afresh from settings on each
	/// enumeration.
	/// </summary>
	private IEnumerable<ItemProbabilityTable> chests
	{
		get
		{
			yield return B.gameSettings.chestShop.bronzeChestTable;
			yield return B.gameSettings.chestShop.goldChestTable;
		}
	}

	public void OnOpenAltar()
	{
		SingletonComponent<GameGoTo>.Instance.Altar();
	}
}
