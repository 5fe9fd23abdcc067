/*
 * Requests a hero view for a card, optionally as a ghost; fadeTime defaults to 1.
 */
using static Balance.GameSettings;
using UnityEngine;
using System.IO.Compression;
using Balance;

public class CreateHeroViewEvent : BattleEvent, SimEvent<BattleSimContext>
{
    public CardId cardId;
    public bool ghost;
    public float fadeTime = 1;
}
