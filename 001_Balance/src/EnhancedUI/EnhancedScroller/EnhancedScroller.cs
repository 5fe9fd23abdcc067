using UnityEngine;
using EnhancedUI.EnhancedScroller;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Provides data about when the scroller's scrolling state changes from a scroll to an idle or visa-versa
    /// </summary>
    /// <param name="scroller">The scroller that is scrolling</param>
    /// <param name="scrolling">a boolean indicating if the scroller is scrolling or not</param>
    public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);

    /// <summary>
    /// Provides data about scroller updates
    /// </summary>
    /// <param name="scroller">The scroller that is scrolling</param>
    /// <param name="val">The normalized scroll position as a Vector2</param>
    /// <param name="scrollPosition">The scroll position of the scroller in pixels</param>
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

    /// <summary>
    /// Provides data about when the scoller's tweening state changes from a tween to an idle or visa-versa
    /// </summary>
    /// <param name="scroller">The scroller that is tweening</param>
    /// <param name="tweening">A boolean indicating if the scroller is tweening or not</param>
    public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);

    /// <summary>
    /// Provides data about when the scroller's scroller snaps to a cell
    /// </summary>
    /// <param name="scroller">The scroller that is snapping</param>
    /// <param name="cellIndex">The index of the cell the scroller has snapped to</param>
    /// <param name="dataIndex">The data index of the data being looked at in the snapped cell</param>
    public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);

    /// <summary>
    /// Provides data about when a cell becomes visible
    /// </summary>
    /// <param name="cellView">The cell view that became visible</param>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
}
