/*
 * Modal list for picking one card from the player's deck. Awake clones the plate template once per
 * deck card, sorted with CardInstance.Sort, and then hides the template. Init stores the callback,
 * and a plate press reaches SelectCard, which closes the window before invoking the callback.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class SelectPersWindow : ControlModal
{
    #region Variables

    [SerializeField] protected SelectPersPlateControl plate;
    
    private EnchantingWindow enchantingWindow;

    public delegate void SelectPersDelegate(CardInstance cardInstance);

    private SelectPersDelegate selectPersDelegate;
    
    #endregion
    
    #region Initialization

    protected override void Awake()
    {
        base.Awake();

        // The deck's cards are copied into a new list, so sorting does not reorder the profile's
        // own collection.
        var cards = new List<CardInstance>(R.profile.Deck.Cards);
        cards.Sort((x, y) => CardInstance.Sort(x, y));

        foreach (var card in cards)
        {
            var instantiatedPlate = Instantiate(plate);
            instantiatedPlate.transform.SetParent(plate.transform.parent, false);
            instantiatedPlate.cardIconButton.Init(card);
        }
        plate.gameObject.SetActive(false);
    }
    #endregion
    #region Actions

    public void Init(SelectPersDelegate onSelect)
    {
        selectPersDelegate = onSelect;
    }

    public void SelectCard(NetworkProtocol.Cards.CardInstance c)
    {
        Close();
        if (selectPersDelegate != null)
            selectPersDelegate(c);
    }

    #endregion

}
