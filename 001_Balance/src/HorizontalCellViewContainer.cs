/*
 * Builds a scroller cell that lays its child sub-cells out in one horizontal row, so a single
 * scroller row can hold several cell views. Create makes the GameObject, tags it with the cell
 * identifier and adds the row layout. CreateOrGetSubCell then fills the row by data index, reusing
 * an existing child or instantiating the prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class HorizontalCellViewContainer : EnhancedScrollerCellView
{
    public static HorizontalCellViewContainer Create(Transform parent,string cellIdentifier,float spacing = 0)
    {
        var go = new GameObject("HorizontalCellViewContainer",typeof(RectTransform));
        go.transform.SetParent(parent,false);
        var hc = go.AddComponent<HorizontalCellViewContainer>();
        
        hc.cellIdentifier = cellIdentifier;

        var hlg = go.AddComponent<HorizontalLayoutGroup>();
        // Children keep their own width and height instead of stretching to fill the row.
        hlg.childForceExpandWidth = false;
        hlg.childForceExpandHeight = false;
        hlg.spacing = spacing;

        return hc;
    }

    public T CreateOrGetSubCell<T>(int dataIndex, T prefab) where T : EnhancedScrollerCellView 
    {
        T subCellview = null;
        // A new child is made only when the index is at or past the child count. For example, with
        // 2 children, index 2 instantiates a third child at sibling index 2, while index 1 returns
        // the existing second child's component.
        if (transform.childCount <= dataIndex)
        {
            subCellview = (T)Instantiate(prefab);
            subCellview.transform.SetParent(transform,false);
            subCellview.transform.SetSiblingIndex(dataIndex);
        }
        else
        {
            subCellview = transform.GetChild(dataIndex).GetComponent<T>();
        }

        return subCellview;
    }
}
