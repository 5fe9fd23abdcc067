using UnityEngine;

/// <summary>
/// A step of the item search history; the latest step is marked.
/// </summary>
public class SearchItemIcon : MonoBehaviour
{
	[SerializeField] protected GameObject lastMark;

	public ItemIconCommon itemIcon;

	public bool Last
	{
		set { lastMark.SetActive(value); }
	}
}
