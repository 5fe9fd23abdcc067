/*
 * Finds equipment items in a card's item list by reference equality, either counting how often one
 * occurs or finding its first slot.
 */
using System;

namespace Balance
{
	public class CardEquipments : BalanceObject<CardEquipments>
	{
		public EquipmentItem[] items;

		public int GetItemCount(EquipmentItem item)
		{
			return Array.FindAll(items, x => x == item).Length;
		}

		public int GetItemPosition(EquipmentItem item)
		{
			// If the item is absent, the loop runs to the end and returns items.Length, for
			// example 3 for a three-item list.
			int position = 0;
			foreach (var x in items)
			{
				if (x == item)
					break;
				position++;
			}
			return position;
		}
	}
}
