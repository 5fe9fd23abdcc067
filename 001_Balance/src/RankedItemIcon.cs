/*
 * Item icon that also shows a rank by passing it as the child index to a SetChildAtIndex holder,
 * when one is assigned.
 */
using Balance;
using UnityEngine;
using UnityEngine.UI;

public class RankedItemIcon : ItemIconCommon
{
    [SerializeField] private SetChildAtIndex rankHolder;
    public int rank {
        set {
            if (rankHolder != null) {
                rankHolder.index = value;
            }
        }
    }
}
