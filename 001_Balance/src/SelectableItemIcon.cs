using UnityEngine;

/// <summary>
/// Item icon that can show a selection highlight.
/// </summary>
public class SelectableItemIcon : ItemIconCommon
{
    [SerializeField] private GameObject highlight;

    public bool select
    {
        // Reads the hierarchy state, so it is false while a parent is inactive even when the
        // highlight is on.
        get { return highlight.activeInHierarchy; }
        set { highlight.SetActive(value); }
    }
}
