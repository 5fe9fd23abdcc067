/*
 * Tracks a selected flag for an avatar icon and shows the toggle image only while it is selected.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class AvatarIconToggle : MonoBehaviour {
	public Image icon;
	public Image toggle;
	public CustomButton button;

	protected bool selected = false;

	public bool IsSelected() {
		return selected;
	}

	/// <summary>
	/// Flips the flag, and the toggle image's visibility follows it.
	/// </summary>
	public void Toggle () {
		selected = !selected;
		toggle.gameObject.SetActive(selected);
	}
}
