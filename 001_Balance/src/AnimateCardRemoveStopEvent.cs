/*
 * Event data asking the view to restore a faded card and fade it back in.
 */
using UnityEngine;

public class AnimateCardRemoveStopEvent : BattleEvent<AnimateCardRemoveStopEvent>
{
    public CardId cardId;

    public double fadeTime;
}
