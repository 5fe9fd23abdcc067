/*
 * The Level setter shows the first value enhancement objects and hides the rest. For example,
 * level 2 with four objects shows two.
 */
using UnityEngine;

public class EquipmentItemIcon : ItemIconCommon
{
	[SerializeField] private GameObject[] enchanceObjects;
	public int Level
	{
		set
		{
			if (enchanceObjects != null && enchanceObjects.Length > 0)
			{
				var index = 0;
				foreach (var obj in enchanceObjects)
				{
					obj.SetActive(index < value);
					index++;
				}
			}
		}
	}
}
