/*
 * Badge that shows a count and hides its own GameObject whenever the count is zero. The count can
 * be set directly, as an on/off flag through Active, or as the sum of other badges through
 * Aggregate.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NotificationIcon : MonoBehaviour {
    [SerializeField]
    protected Text text;

    int count = 0;

    /// <summary>
    /// Count starts at 0, so every badge hides itself on Awake until something sets a positive
    /// value.
    /// </summary>
    void Awake()
    {
        SetState();
    }

    void SetState()
    {
        if (text)
        {
            text.text = count.ToString();
        }

        gameObject.SetActive(count > 0);
    }

    public int Count
    {
        get
        {
            return count;
        }
        set
        {
            // The text and visibility are refreshed only when the value actually changes.
            if (count != value)
            {
                count = value;
                SetState();
            }
        }
    }

    public bool Active
    {
        get
        {
            return Count > 0;
        }
        set
        {
            // Setting true forces the count to 1. For example, a badge showing 3 drops to 1.
            Count = value ? 1 : 0;
        }
    }

    /// <summary>
    /// Sums the counts of the given icons. For example, counts 2, 0 and 1 give 3, and calling with
    /// no icons gives 0, which hides the badge.
    /// </summary>
    public void Aggregate(params NotificationIcon[] icons)
    {
        int curCount = 0;
        foreach(var n in icons)
        {
            curCount += n.Count;    
        }

        Count = curCount;
    }
}
