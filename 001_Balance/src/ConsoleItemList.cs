/*
 * On each enable, rebuilds a list of cheat buttons, one per non-hero item, by cloning a hidden
 * template button.
 */
using UnityEngine;
using Balance;
using UnityEngine.UI;

public class ConsoleItemList : MonoBehaviour
{
    [SerializeField]
    private Button button;

    void OnEnable()
    {
        // The template is shown before cloning so that the copies start active, and it is hidden
        // again at the end.
        button.SetActive(true);

        foreach (Transform child in button.transform.parent)
        {
            if (child != button.transform)
            {
                Destroy(child.gameObject);
            }
        }

        foreach (var item in BalanceObject<Item>.GetAll())
        {
            if (item is HeroItem) continue;
            var btn = Instantiate(button);
            btn.SetParent(button.transform.parent);
            btn.GetComponentInChildren<Text>().text = item.name;
            btn.onClick.AddListener(() =>
            {
                // Adds the item named by the button's label text.
                R.services.cheatService.AddItem(btn.GetComponentInChildren<Text>().text);
            });
        }

        button.SetActive(false);
    }
}
