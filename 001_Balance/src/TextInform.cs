/*
 * Modal window that exposes a single description text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextInform : ControlModal
{
	[SerializeField] public Text textDescription;
}
