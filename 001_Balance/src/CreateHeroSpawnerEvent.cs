/*
 * Hero spawner and hero spawn events, each carrying only a card id on the non-generic base.
 */
using static Balance.GameSettings;
using UnityEngine;
using System.IO.Compression;
using Balance;

public class CreateHeroSpawnerEvent : BattleEvent, SimEvent<BattleSimContext>
{
    public CardId cardId;
}

public class SpawnHeroEvent : BattleEvent, SimEvent<BattleSimContext>
{
    public CardId cardId;
}
