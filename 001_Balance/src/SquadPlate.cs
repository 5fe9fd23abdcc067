/*
 * Fills a holder with one card icon per deck card, ordered by range sorting order with the highest
 * first, and shows the deck's power when a power label is assigned. Each Init destroys the
 * previously created active icons. The prefab is deactivated in Awake, and each clone is activated
 * before being initialised and parented.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SquadPlate : MonoBehaviour
{
    [SerializeField]
    protected GameObject battleIconHolder;

    [SerializeField]
    protected CardIconButton battleIconPrefab;

    [SerializeField]
    protected Text power;

    private void Awake()
    {
        battleIconPrefab.gameObject.SetActive(false);
    }

    public void Init(NetworkProtocol.Cards.Deck deck)
    {
        foreach (Transform child in battleIconHolder.transform)
        {
            // Skips inactive children, so an inactive template placed inside the holder is kept.
            if (child.gameObject.activeSelf)
            {
                Destroy(child.gameObject);
            }
        }

        var cards = deck.CardsWithStates.ToList();
        var sortedCards = cards.OrderByDescending(c => B.battleSettings.rangeOrdering.GetCardSortingOrder(c.instance.card));
        
        foreach (var card in sortedCards)
        {
            CardIconButton button = Scene.Instantiate(battleIconPrefab);
            button.gameObject.SetActive(true);
            button.Init(card.instance, card.state);

            button.gameObject.SetParent(battleIconHolder);
        }

        if (power)
        {
            power.text = deck.Power.ToString();
        }
    }
}
