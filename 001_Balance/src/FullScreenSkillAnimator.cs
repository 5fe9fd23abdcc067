/*
 * Animates full-screen time-freeze skills from simulation events. A freeze start resumes the
 * performer and its not-frozen cards, records them in performersCardIds, pauses the remaining
 * cards, raises participants and dims the screen. It can also zoom the performer for delayTicks. A
 * freeze stop undims, waits fadeTime, lowers participants and resumes cards. The dim is counted in
 * enabledLevel, so nested freezes share one fade. FightFinishEvent sets battleFinished, after
 * which both freeze handlers do nothing, and restores every card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using LogModuleConfigs;

public class FullScreenSkillAnimator : BattleEventAnimator
{
    public GameObject dimPanel;

    [SerializeField]
    protected float performerHeroSize = 1.5f;
    [SerializeField]
    protected float performerHeroOffsetY = 1;
    [SerializeField]
    protected float performerHeroFocusTime = 1;
    [SerializeField]
    protected float heroScaleTime;

    [SerializeField]
    protected float fadeAlpha;
    [SerializeField]
    protected float fadeTime;

    int enabledLevel = 0;
    bool battleFinished = false;

    List<CardId> performersCardIds = new List<CardId>();

    protected override void Awake ()
    {
        base.Awake();

        // The panel starts transparent, so the first DimEnable fades in from zero.
        dimPanel.GetComponent<CanvasRenderer>().SetAlpha(0);
    }

    [SimEventHandler]
    public IEnumerator Animate(TimeFreezeStartEvent ev)
    {
        if(!battleFinished)
        {
            PlayerSimContext.cards[ev.performerCardId].FullResumeAnimations();
            performersCardIds.Add(ev.performerCardId);

            if(ev.notFreezedCardIds != null)
            {
                foreach(var notFreezed in ev.notFreezedCardIds)
                {
                    PlayerSimContext.cards[notFreezed].FullResumeAnimations();
                    performersCardIds.Add(notFreezed);
                }
            }
            // This list is built after the adds, so it leaves out every card still recorded in
            // performersCardIds, including those from earlier freezes that have not stopped.
            var otherCards = new List<CardId>(PlayerSimContext.cards.Keys);
            foreach(var performerId in performersCardIds)
                otherCards.Remove(performerId);

            var performer = PlayerSimContext.cards[ev.performerCardId];
            // Any invisibility effect is removed from the performer for the skill.
            performer.RemoveEffect(e => e is InvisibleHeroEffect);

            if(ev.participantCardIds != null)
                foreach(var participant in ev.participantCardIds)
                    PlayerSimContext.cards[participant].RaiseToFullScreenLevel();

            performer.SetHeroFullScreenPerformer(true);
            performer.PauseAnimations();
            foreach(var card in otherCards)
                PlayerSimContext.cards[card].PauseAnimations();

            if(!ev.skipDim)
                DimEnable();

            if(ev.delayTicks > 0)
            {
                HeroFocusEnable(performer);
                // The focus zoom lasts exactly the freeze delay, converted from ticks to animation
                // seconds.
                yield return new WaitForSeconds(TickHelpers.TicksToAnimationTime(ev.delayTicks));
                HeroFocusDisable(performer);
            }
        }
    }

    [SimEventHandler]
    public IEnumerator Animate(FightFinishEvent ev)
    {
        battleFinished = true;
        // Forcing the level to 1 makes the DimDisable below fade the panel out, however deeply
        // freezes were nested.
        enabledLevel = 1;
        DimDisable();
        foreach(var simCard in PlayerSimContext.cards)
        {
            simCard.Value.DropToNormalScreenLevel();
            simCard.Value.ResumeAnimations();
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(TimeFreezeStopEvent ev)
    {
        if(!battleFinished)
        {
            performersCardIds.Remove(ev.performerCardId);
            if(ev.notFreezedCardIds != null)
            {
                foreach(var notFreezed in ev.notFreezedCardIds)
                    performersCardIds.Remove(notFreezed);
            }

            if(!ev.skipDim)
                DimDisable();

            // Cards resume only after the undim fade has had its time.
            yield return new WaitForSeconds(fadeTime);

            var otherCards = new List<CardId>();

            foreach(var pair in PlayerSimContext.cards)
                otherCards.Add(pair.Key);
            // Only this performer is left out, so every other card, including this event's
            // not-frozen cards, gets ResumeAnimations.
            otherCards.Remove(ev.performerCardId);

            if(ev.participantCardIds != null)
            {
                foreach(var participant in ev.participantCardIds)
                    PlayerSimContext.cards[participant].DropToNormalScreenLevel();
            }

            foreach(var card in otherCards)
                PlayerSimContext.cards[card].ResumeAnimations();

            var performer = PlayerSimContext.cards[ev.performerCardId];
            performer.ResumeAnimations();
            performer.SetHeroFullScreenPerformer(false);
        }
    }

    private void DimEnable()
    {
        enabledLevel++;
        enabledLevel = enabledLevel.ClampToZero();
        // The fade starts only on the 0 to 1 step. With two starts the level is 2; the first stop
        // brings it to 1 and the panel stays dim; the second stop brings it to 0 and the panel
        // fades out.
        if(enabledLevel == 1)
            dimPanel.DOFade(fadeAlpha, fadeTime);
    }
    private void DimDisable()
    {
        int dimEnabled = enabledLevel;
        enabledLevel--;
        enabledLevel = enabledLevel.ClampToZero();
        // The fade-out happens only on a real step from a nonzero level to zero.
        if(dimEnabled != 0 && enabledLevel == 0)
            dimPanel.DOFade(0, fadeTime);
    }

    private void HeroFocusEnable(BattleHero performer)
    {
        if(performer.battleCard.IsFullScreenSkillAutoFocusEnabled)
        {
            var isLeftFaced = performer.animationPlayer.gameObject.transform.localScale.x < 0;
            // Facing is kept. With performerHeroSize 1.5, a left-facing hero scales to (-1.5, 1.5,
            // 1.5).
            var localScale = (isLeftFaced) ? (new Vector3(-1, 1, 1)) : (Vector3.one);

            performer.animationPlayer.gameObject.transform.DOScale(localScale * performerHeroSize, heroScaleTime);
            // SetRelative makes this a move up by performerHeroOffsetY from the current spot.
            // HeroFocusDisable moves down by the same amount.
            performer.animationPlayer.gameObject.transform.DOLocalMove(new Vector3(0, performerHeroOffsetY, 0),	heroScaleTime).SetRelative();
        }
    }
    private void HeroFocusDisable(BattleHero performer)
    {
        if(performer.battleCard.IsFullScreenSkillAutoFocusEnabled)
        {
            var isLeftFaced = performer.animationPlayer.gameObject.transform.localScale.x < 0;
            var localScale = (isLeftFaced) ? (new Vector3(-1, 1, 1)) : (Vector3.one);

            // The scale returns to plus or minus 1 with the same facing, not to whatever scale the
            // hero had before.
            performer.animationPlayer.gameObject.transform.DOScale(localScale, heroScaleTime);
            performer.animationPlayer.gameObject.transform.DOLocalMove(new Vector3(0, -performerHeroOffsetY, 0), heroScaleTime).SetRelative();
        }
    }
}
