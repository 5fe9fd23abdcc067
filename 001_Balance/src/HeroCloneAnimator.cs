/*
 * Creates, spawns and fades hero views for clones and spawners. Views are created through the
 * createBattleHero callback. That callback must be set before these events arrive and must
 * register the new view in PlayerSimContext.cards, because each handler reads the view from there
 * right after calling it.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroCloneAnimator : BattleEventAnimator
{
    public Action<CardId> createBattleHero { get; set; }

    [SimEventHandler]
    public IEnumerator Animate(CreateHeroViewEvent ev)
    {
        createBattleHero(ev.cardId);
        BattleHero card = PlayerSimContext.cards[ev.cardId];
        LogModule<LogModuleConfigs.BattleAnim>.TODO("ghost effect : if (ev.ghost)");
        // Fading to 0 and then to 1 with zero duration snaps the view fully opaque.
        card.gameObject.DOFade(0f, 0f);
        card.gameObject.DOFade(1f, 0f);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(CreateHeroSpawnerEvent ev)
    {
        createBattleHero(ev.cardId);
        BattleHero card = PlayerSimContext.cards[ev.cardId];
        card.StartSpawner();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(SpawnHeroEvent ev)
    {
        BattleHero card = PlayerSimContext.cards[ev.cardId];
        card.Spawn();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(DestroyHeroCloneViewEvent ev)
    {
        BattleHero card = PlayerSimContext.cards[ev.cardId];
        // Only fades the view out over half a second; the view object is not destroyed here.
        card.gameObject.DOFade(0f, 0.5f);
        yield break;
    }
}
