/*
 * Asks to destroy a hero clone's view, identified only by card id.
 */
using static Balance.GameSettings;
using UnityEngine;
using System.IO.Compression;
using Balance;

public class DestroyHeroCloneViewEvent : BattleEvent, SimEvent<BattleSimContext>
{
    public CardId cardId;
}
