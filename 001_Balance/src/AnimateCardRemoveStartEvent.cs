/*
 * Event data asking the view to fade a card out over fadeTime.
 */
using UnityEngine;

public class AnimateCardRemoveStartEvent : BattleEvent<AnimateCardRemoveStartEvent>
{
    public CardId cardId;

    public double fadeTime;
}
