/*
 * Plays hero animations that simulation events request. Each nested event names a card by id, and
 * its handler looks the card up in the player simulation context as a BattleHero. It then calls
 * the matching animation player method and returns at once, without waiting for the animation to
 * finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillActionsAnimator : BattleEventAnimator
{
    public class RestartAnimationEvent : BattleEvent<RestartAnimationEvent>
    {
        public CardId id;
        public float time;
    }

    public class RestartAnimationRelativeEvent : BattleEvent<RestartAnimationRelativeEvent>
    {
        public CardId id;
        public float time;
    }

    public class ForceAttackAnimationEvent : BattleEvent<ForceAttackAnimationEvent>
    {
        public CardId perfromer;
        public CardId target;
    }

    public class ForceSkillAnimationEvent : BattleEvent<ForceSkillAnimationEvent>
    {
        public CardId id;
        public int skillIndex;
    }

    public class ForceHeroAnimationEvent : BattleEvent<ForceHeroAnimationEvent>
    {
        public enum Type
        {
            Idle,
            Stun,
            Vicrory,
            Run,
        }

        public CardId id;
        public Type animation;
    }

    public class AnimationLoop : BattleEvent<AnimationLoop>
    {
        public CardId id;
        public bool loop;
    }

    [SimEventHandler]
    public IEnumerator Animate(AnimationLoop ev)
    {
        // The id must belong to a BattleHero; as gives null for any other card type.
        var hero = PlayerSimContext.cards[ev.id] as BattleHero;
        hero.animationPlayer.loopEnable = ev.loop;
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ForceAttackAnimationEvent ev)
    {
        var hero = PlayerSimContext.cards[ev.perfromer] as BattleHero;
        // Both performer and target must resolve to heroes, and the target hero is passed to
        // OnAttack.
        var target = PlayerSimContext.cards[ev.target] as BattleHero;
        hero.animationPlayer.OnAttack(target);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ForceSkillAnimationEvent ev)
    {
        var hero = PlayerSimContext.cards[ev.id] as BattleHero;
        hero.animationPlayer.OnUseSkill(ev.skillIndex);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ForceHeroAnimationEvent ev)
    {
        var hero = PlayerSimContext.cards[ev.id] as BattleHero;
        switch (ev.animation)
        {
            case ForceHeroAnimationEvent.Type.Idle:
                hero.animationPlayer.OnIdle();
                break;
            case ForceHeroAnimationEvent.Type.Stun:
                hero.animationPlayer.OnStun();
                break;
            case ForceHeroAnimationEvent.Type.Vicrory:
                hero.animationPlayer.OnVictory();
                break;
            case ForceHeroAnimationEvent.Type.Run:
                // Run reads the card's MoveSpeed at the moment the event is handled.
                hero.animationPlayer.OnRun(hero.battleCard.MoveSpeed);
                break;
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(RestartAnimationEvent ev)
    {
        var hero = PlayerSimContext.cards[ev.id] as BattleHero;
        // ev.time is passed unchanged, while the relative variant below turns its result into a
        // fraction of the state length.
        hero.animationPlayer.RestartCurrentAnimationFrom(ev.time);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(RestartAnimationRelativeEvent ev)
    {
        var hero = PlayerSimContext.cards[ev.id] as BattleHero;
        // Only animator layer 0 is read.
        var i = hero.animationPlayer.animator.GetCurrentAnimatorStateInfo(0);
        // Seconds already played minus ev.time, then normalized: a 2-second state at
        // normalizedTime 0.75 has played 1.5 s, and with time 0.5 the result is 1.0, passed on as
        // 0.5. normalizedTime counts completed loops in its integer part, so a looping state can
        // give a value above 1.
        float complete = i.length * i.normalizedTime - ev.time;
        hero.animationPlayer.RestartCurrentAnimationFrom(complete / i.length);
        yield break;
    }
}
