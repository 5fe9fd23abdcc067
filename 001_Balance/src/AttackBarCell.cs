/*
 * Holds the image, icon, text and two background sprites of one attack bar cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackBarCell : MonoBehaviour
{
	public Image background;
	public Image icon;
	public Text text;
	public Sprite attackBack;
	public Sprite skillBack;

}
