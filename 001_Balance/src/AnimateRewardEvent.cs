/*
 * Event data pairing a card with a reward item and its count.
 */
using NetworkProtocol.Inventory;
using UnityEngine;

public class AnimateRewardEvent : BattleEvent<AnimateRewardEvent>
{
    public CardId cardId;

    public ItemInstance item;

    public int instanceCount;
}
