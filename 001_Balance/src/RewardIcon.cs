/*
 * Holds the image and text label that show one reward's icon and amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIcon : MonoBehaviour {

	public Image icon;
	public Text amount;

}
