/*
 * Holds the explosion animation event, with its source card, a value and a list of target cards,
 * and an extension method that maps a damage type to the battle text style used to show it.
 */
using System.Collections.Generic;
using UnityEngine;
using Balance;
using static Balance.GameSettings;
using static Balance.GameSettings.VisualSettings;
using Assets.Sources.Battles.Events;

// анимация на смерть
public class ExplosionAnimateEvent : BattleEvent<ExplosionAnimateEvent>
{
    public CardId cardId;
    public float value;
    public List<CardId> targets;
}

public static class     DamageTypeTextExtension
{
    public static BattleTextType TextType(this DamageType type)
    {
        switch (type)
        {
            case DamageType.Common:
              return BattleTextType.CommonDamage; 
            case DamageType.Bleed:
              return BattleTextType.Bleed;
            case DamageType.Holy:
              return BattleTextType.HolyDamage;
            case DamageType.Poison:
              return BattleTextType.Poison;
            // Every other damage type falls back to the common damage text, which is the same
            // result Common itself gets.
            default:
              return BattleTextType.CommonDamage;     
        }
    }
}
