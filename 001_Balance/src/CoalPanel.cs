/*
 * Shows the first value coal images and hides the rest, so value 2 with five images shows two.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoalPanel : MonoBehaviour
{
    [SerializeField]
    protected Image[] coals;

    public void SetCoal(int value)
    {
        for (int i = 0; i < coals.Length; i++)
        {
            coals[i].gameObject.SetActive(i < value);
        }
    }
}
