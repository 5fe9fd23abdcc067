/*
 * Write-only properties that push the before, after and difference strings into the three text
 * fields of one stat row.
 */
using UnityEngine;

public class CardStatChangeLine : MonoBehaviour
{
	[SerializeField] protected UnityEngine.UI.Text beforeText;
	[SerializeField] protected UnityEngine.UI.Text afterText;
	[SerializeField] protected UnityEngine.UI.Text plusText;

	public string Before
	{
		set { beforeText.text = value; }
	}

	public string After
	{
		set { afterText.text = value; }
	}

	public string Plus
	{
		set { plusText.text = value; }
	}
}
