/*
 * A card icon button that also carries a separate toggle Image.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Cards;

public class CardIconToggle : CardIconButton {
    public Image toggle;
}
