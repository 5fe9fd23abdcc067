/*
 * Lists quests of one repeat type, one-time or infinite as chosen by InitQuests or InitDaily, as
 * rows cloned from a template. The list is rebuilt whenever the profile's quests change while the
 * window is enabled. Rows get Refresh as their callback and closing the window as their go-to
 * action. MoveQuestToTop and ScrollToQuest find a shown row by quest and return its object, or
 * null.
 */
using NetworkProtocol.Quests;
using System;
using System.Collections.Generic;
using Balance;
using UnityEngine;
using UnityEngine.UI;

public class QuestWindow : ControlModal
{
    [SerializeField]
    protected ScrollRect scroll;
    [SerializeField]
    protected QuestControl questControl;
    [SerializeField]
    protected Text caption;

    private Quest.RepeatType repeateType;

    private List<QuestInstance> quests
    {
        get
        {
            // Leaves out quests already rewarded or not available, then orders by showPriority,
            // lowest first.
            var _quests = R.profile.Quests.Quests.FindAll(x => x.quest.repeatType == repeateType && x.State != QuestState.RewardReceived && x.State != QuestState.NotAvailable);
            _quests.Sort((x, y) => x.quest.showPriority - y.quest.showPriority);
            return _quests;
        }
    }

    public void InitQuests()
    {
        caption.text = LC.T("quest_window_caption");
        repeateType = Quest.RepeatType.Once;
        Refresh();
    }

    public void InitDaily()
    {
        caption.text = LC.T("daily_quest_window_caption");
        repeateType = Quest.RepeatType.Infinite;
        Refresh();
    }

    void OnEnable()
    {
        R.profile.Quests.onQuestsChanged += Refresh;
    }

    void OnDisable()
    {
        R.profile.Quests.onQuestsChanged -= Refresh;
    }

    void Refresh()
    {

        // Removes every row except the template; the template is enabled while cloning so that
        // clones start active, then hidden again.
        foreach (Transform i in questControl.transform.parent)
        {
            if (i != questControl.transform)
            {
                Destroy(i.gameObject);
            }
        }

        questControl.gameObject.SetActive(true);

        foreach (var i in quests)
        {
            var item = Instantiate(questControl);
            item.SetParent(questControl.transform.parent);
            item.Init(i, Refresh, OnGoTo);
            // Completed quests are moved to the top; each later one goes above the earlier ones,
            // so completed rows end up in reverse priority order.
            if (i.State == QuestState.Completed)
            {
                item.transform.SetAsFirstSibling();
            }
        }

        questControl.gameObject.SetActive(false);

        // Forces layout so row positions are current for the scroll and reorder lookups.
        Canvas.ForceUpdateCanvases();
    }

    private void OnGoTo()
    {
        Close();
    }

    public GameObject MoveQuestToTop(Quest quest)
    {
        foreach (Transform i in questControl.transform.parent)
        {
            // Skips the hidden template.
            if (!i.gameObject.activeInHierarchy)
            {
                continue;
            }

            if (i.GetComponent<QuestControl>().quest == quest)
            {
                i.SetAsFirstSibling();
                Canvas.ForceUpdateCanvases();
                return i.gameObject;
            }
        }
        return null;
    }

    public GameObject ScrollToQuest(Quest quest)
    {
        foreach (Transform i in questControl.transform.parent)
        {
            if (!i.gameObject.activeInHierarchy)
            {
                continue;
            }

            if (i.GetComponent<QuestControl>().quest == quest)
            {
                ScrollToItem(scroll, (RectTransform)i);
                return i.gameObject;
            }
        }
        return null;
    }

    private static void ScrollToItem(ScrollRect scrollRect, RectTransform itemRt)
    {
        // The scrollable range is content height minus item height, and the item's offset is its
        // absolute anchored position minus half its size. With content 1000, item 100 and item y
        // -450, the offset is 400 and the range 900, giving 1 - 0.444 = 0.556, where 1 is the top.
        var viewSize = scrollRect.content.sizeDelta - itemRt.sizeDelta;

        var itemPosition = new Vector2(Mathf.Abs(itemRt.anchoredPosition.x), Mathf.Abs(itemRt.anchoredPosition.y)) - itemRt.sizeDelta / 2;

        scrollRect.verticalNormalizedPosition = 1 - Mathf.Clamp01(itemPosition.y / viewSize.y);

    }
}
