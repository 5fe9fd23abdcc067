/*
 * Forwards a press on one card plate to the owning selection window, passing the plate button's
 * card; a plate without a card only logs an error.
 */
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class SelectPersPlateControl : MonoBehaviour {

    [SerializeField] private SelectPersWindow selectPersWindow;

    public CardIconButton cardIconButton;
    
    public void OnPressed()
    {
        var c = cardIconButton.card;
        if (c != null)
            selectPersWindow.SelectCard(c);
        else
            LogModule<LogModuleConfigs.Global>.e("CardInstance == null in SelectPersPlateControl");
    }
}
