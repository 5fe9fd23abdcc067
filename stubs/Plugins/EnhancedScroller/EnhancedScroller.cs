// Stand-in for EnhancedScroller (EnhancedUI): a list view that asks its delegate for its cells. Nothing is drawn here,
// so every cell is made at once, one after another, each as long as the delegate says; cells are recycled by identifier.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
    }

    [RequireComponent(typeof(ScrollRect))]
    public class EnhancedScroller : MonoBehaviour
    {
        public enum CellViewPositionEnum { Before, After }

        ScrollRect scrollRect;
        readonly List<EnhancedScrollerCellView> activeCells = new List<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> recycledCells = new List<EnhancedScrollerCellView>();
        readonly List<float> cellSizes = new List<float>();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public ScrollRect ScrollRect { get { return scrollRect; } }

        public int NumberOfCells { get { return Delegate != null ? Delegate.GetNumberOfCells(this) : 0; } }

        /// <summary>
        /// Here this is a plain value: setting it moves no content and asks the delegate for
        /// nothing, unlike EnhancedScroller, whose setter scrolls the ScrollRect to that position.
        /// </summary>
        public float ScrollPosition { get; set; }

        // The first cell that reaches past the scroll position.
        public int StartDataIndex
        {
            get
            {
                float end = 0f;
                for (int i = 0; i < cellSizes.Count; i++)
                {
                    end += cellSizes[i];
                    if (end > ScrollPosition) return i;
                }
                return 0;
            }
        }

        void Awake()
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        /// <summary>
        /// Only the cached cell sizes are summed, with none of the spacing or padding that
        /// EnhancedScroller adds. For example, sizes 10, 20 and 30 give data index 2 the position
        /// 30 Before and 60 After. An index past the end gives the sum of all sizes.
        /// </summary>
        public float GetScrollPositionForDataIndex(int dataIndex, CellViewPositionEnum insertPosition)
        {
            float position = 0f;
            for (int i = 0; i < dataIndex && i < cellSizes.Count; i++) position += cellSizes[i];
            if (insertPosition == CellViewPositionEnum.After && dataIndex < cellSizes.Count) position += cellSizes[dataIndex];
            return position;
        }

        // A recycled cell of the prefab's identifier, or a new copy of the prefab.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            var cell = recycledCells.Find(c => c.cellIdentifier == cellPrefab.cellIdentifier);
            if (cell != null)
            {
                recycledCells.Remove(cell);
                return cell;
            }
            cell = Instantiate(cellPrefab.gameObject).GetComponent<EnhancedScrollerCellView>();
            cell.transform.SetParent(scrollRect != null ? scrollRect.transform : transform, false);
            return cell;
        }

        public void ReloadData() { ReloadData(false); }

        public void ReloadData(bool resetPosition)
        {
            foreach (var cell in activeCells)
            {
                cell.gameObject.SetActive(false);
                recycledCells.Add(cell);
            }
            activeCells.Clear();
            cellSizes.Clear();
            int count = NumberOfCells;
            for (int i = 0; i < count; i++) cellSizes.Add(Delegate.GetCellViewSize(this, i));
            for (int i = 0; i < count; i++)
            {
                var cell = Delegate.GetCellView(this, i, i);
                cell.gameObject.SetActive(true);
                activeCells.Add(cell);
            }
        }
    }
}
