/*
 * Plays shared battle visuals for simulation events: scene-wide effects, per-hero effects, pooled
 * one-off objects, skill animations, stun, and freeze tinting. It also clears everything when a
 * fight ends. Running scene effects are tracked by their source prefab, so a repeat event extends
 * the running instance instead of spawning another one, and FightFinishEvent destroys whatever is
 * still tracked. Freeze and continue events share the animation player's pauseAnimation counter,
 * so pauses and resumes must balance for the hero to animate again.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonEffectsAnimator : BattleEventAnimator
{
    /// <summary>
    /// Requests a scene-wide effect. A CardId of -1 in either head field means the effect is not
    /// aligned horizontally to that hero.
    /// </summary>
    public class SceneEffectEvent : BattleEvent<SceneEffectEvent>
    {
        public BattleSceneEffect effect;

        public float disappearAfterSeconds;

        public bool leftSide;

        public bool fullScreen;

        public CardId headAllyCardId;

        public CardId headEnemyCardId;
    }

    /// <summary>
    /// Requests an effect played from performer to target. The event itself is handed to the effect
    /// as its animation context, which exposes isInterrupted.
    /// </summary>
    public class HeroEffectEvent : BattleEvent<HeroEffectEvent>, IAnimationContext
    {
        public CardId performerId;

        public CardId targetId;

        public BattleHeroEffect effect;

        public float disappearAfterSeconds;

        public bool isInterrupted { get; set; }
    }

    /// <summary>
    /// Requests a pooled object placed at a board position plus an offset, which goes back to the
    /// pool after disappearAfterSeconds.
    /// </summary>
    public class InstantiateEffectEvent : BattleEvent<InstantiateEffectEvent>
    {
        public GameObject effect;

        public float disappearAfterSeconds;

        public Vector position;

        public Vector3 offset;
    }

    /// <summary>
    /// Resolved lazily by the first InstantiateEffectEvent.
    /// </summary>
    private BattleLines battleLines;

    [SerializeField]
    protected float performerHeroSize = 1.1f;

    [SerializeField]
    protected float performerHeroOffsetY = 0.2f;

    /// <summary>
    /// Tint faded in over two seconds while a hero is frozen.
    /// </summary>
    [SerializeField]
    private Color freezeColor = new Color(0.6f, 0.6f, 0.9f, 0.85f);

    /// <summary>
    /// Scene effects that are still running; used to merge repeat events and to destroy leftovers
    /// when the fight ends.
    /// </summary>
    private List<BattleSceneEffect> sceneEffects = new List<BattleSceneEffect>();

    [SimEventHandler]
    public IEnumerator Animate(SceneEffectEvent ev)
    {
        // Matches by prefab reference. If that prefab is already playing, only its remaining time
        // is reset to the new duration, and no second instance starts.
        BattleSceneEffect effect = sceneEffects.Find((BattleSceneEffect e) => e.prefabRef == ev.effect);
        if (effect != null)
        {
            effect.remainTime = ev.disappearAfterSeconds;
            yield break;
        }
        BattleSceneEffect sceneEffect = Scene.Instantiate(ev.effect);
        // Records the source prefab so later events for the same prefab can find this instance.
        sceneEffect.prefabRef = ev.effect;
        sceneEffects.Add(sceneEffect);
        sceneEffect.SetSide(ev.leftSide);
        if (ev.fullScreen)
        {
            SetFullScreenSortingLayer(sceneEffect.gameObject);
        }
        // Both head checks can apply. When both ids are set, the enemy head's x wins because it is
        // written last.
        if ((int)ev.headAllyCardId != -1)
        {
            sceneEffect.transform.SetX(PlayerSimContext.cards[ev.headAllyCardId].transform.position.x);
        }
        if ((int)ev.headEnemyCardId != -1)
        {
            sceneEffect.transform.SetX(PlayerSimContext.cards[ev.headEnemyCardId].transform.position.x);
        }
        sceneEffect.Appear();
        SingletonComponent<SoundManager>.Instance.PlaySound(sceneEffect.sound, sceneEffect.soundDelay);
        // Blocks this handler until the effect's own animation coroutine, run on the effect
        // object, completes.
        yield return sceneEffect.StartCoroutine(sceneEffect.Animate(ev.disappearAfterSeconds));
        // The effect may have been destroyed in the meantime, for example by FightFinishEvent, so
        // Unity's object truth check guards Disappear.
        if ((bool)sceneEffect && (bool)sceneEffect.gameObject)
        {
            sceneEffect.Disappear();
        }
        // Drops the instance from tracking once its run is over, so a later event for the same
        // prefab creates a fresh one.
        sceneEffects.Remove(sceneEffect);
    }

    [SimEventHandler]
    public IEnumerator Animate(HeroEffectEvent ev)
    {
        BattleHero perfomer = PlayerSimContext.cards[ev.performerId];
        BattleHero target = PlayerSimContext.cards[ev.targetId];
        // Both views are fetched before the null-effect check, so both ids are looked up even when
        // nothing plays.
        if (ev.effect == null)
        {
            yield break;
        }
        SingletonComponent<SoundManager>.Instance.PlaySound(ev.effect.sound, ev.effect.soundDelay);
        // Waits for the effect's animation and passes this event as its interruption context.
        yield return ev.effect.Animate(perfomer, target, ev.disappearAfterSeconds, ev);
    }

    [SimEventHandler]
    public IEnumerator Animate(InstantiateEffectEvent ev)
    {
        if (battleLines == null)
        {
            battleLines = UnityEngine.Object.FindObjectOfType<BattleField>().GetComponentInChildren<BattleLines>();
        }
        // The instance is taken from the pool keyed by the prefab, and the same prefab key is used
        // to return it below.
        GameObject item = Scene.poolManager.Get<GameObject>(ev.effect);
        item.transform.position = battleLines.GetPosition(ev.position) + ev.offset;
        yield return new WaitForSeconds(ev.disappearAfterSeconds);
        Scene.poolManager.Return(ev.effect, item);
    }

    [SimEventHandler]
    public IEnumerator Animate(SkillAnimationEvent ev)
    {
        BattleHero card = PlayerSimContext.cards[ev.cardId];
        card.animationPlayer.OnUseSkill((int)ev.skillId);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ApplyStunEvent ev)
    {
        BattleHero target = PlayerSimContext.cards[ev.targetCardId];
        target.OnStun();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(FreezeAnimationStartEvent ev)
    {
        BattleHero target = PlayerSimContext.cards[(CardId)ev.targetCardId];
        if (ev.pauseAnimation)
        {
            // A counter is used instead of a flag, so overlapping freezes stack and each stop
            // event must decrement once.
            target.animationPlayer.pauseAnimation++;
        }
        if (ev.changeColor)
        {
            target.gameObject.DOColor(freezeColor, 2f);
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(FreezeAnimationStopEvent ev)
    {
        BattleHero target = PlayerSimContext.cards[(CardId)ev.targetCardId];
        if (ev.changeColor)
        {
            // Restores the default white tint over the same two seconds that the freeze tint took.
            target.gameObject.DOColor(Color.white, 2f);
        }
        if (ev.unpauseAnimation)
        {
            target.animationPlayer.pauseAnimation--;
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ContinueAnimationEvent ev)
    {
        BattleHero target = PlayerSimContext.cards[ev.cardId];
        // Decrements without any check, so each ContinueAnimationEvent must match one earlier
        // pause increment.
        target.animationPlayer.pauseAnimation--;
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(FightFinishEvent ev)
    {
        // Works on a snapshot of the tracked list. Entries that are already destroyed compare
        // equal to null through Unity's equality and are skipped.
        BattleSceneEffect[] array = sceneEffects.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            BattleSceneEffect battleSceneEffect = array[i];
            if (!(battleSceneEffect == null))
            {
                // Stops the effect's coroutines first, so its animation does not keep running
                // until the deferred Destroy takes effect.
                battleSceneEffect.StopAllCoroutines();
                UnityEngine.Object.Destroy(battleSceneEffect.gameObject);
            }
        }
        foreach (KeyValuePair<CardId, BattleHero> card in PlayerSimContext.cards)
        {
            // Dead heroes are skipped; every living hero gets its end-of-battle handling.
            if (!card.Value.dead)
            {
                card.Value.OnBattleEnd();
            }
        }
        yield break;
    }

    /// <summary>
    /// Moves every Canvas and SpriteRenderer under the object to the FullScreenEffect sorting
    /// layer, so full-screen effects draw on that layer.
    /// </summary>
    private void SetFullScreenSortingLayer(GameObject obj)
    {
        Canvas[] componentsInChildren = obj.GetComponentsInChildren<Canvas>();
        foreach (Canvas canvas in componentsInChildren)
        {
            canvas.sortingLayerName = "FullScreenEffect";
        }
        SpriteRenderer[] componentsInChildren2 = obj.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer spriteRenderer in componentsInChildren2)
        {
            spriteRenderer.sortingLayerName = "FullScreenEffect";
        }
    }
}
