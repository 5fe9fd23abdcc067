/*
 * Fades a card out when its removal starts and hides it by depth once the fade ends. When removal
 * stops, it restores the depth and fades the card back in.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardRemoveAnimator : BattleEventAnimator
{
    [SimEventHandler]
    public IEnumerator Animate(AnimateCardRemoveStartEvent ev)
    {
        BattleHero battleHero = PlayerSimContext.cards[ev.cardId];
        battleHero.gameObject.DOFade(0f, (float)ev.fadeTime);
        // Waits out the fade before HideByZ, so the card leaves only once it is fully transparent.
        yield return new WaitForSeconds((float)ev.fadeTime);
        battleHero.HideByZ();
    }

    [SimEventHandler]
    public IEnumerator Animate(AnimateCardRemoveStopEvent ev)
    {
        BattleHero battleHero = PlayerSimContext.cards[ev.cardId];
        // The card is shown again before fading in, so the fade-in can be seen.
        battleHero.ShowByZ();
        battleHero.gameObject.DOFade(1f, (float)ev.fadeTime);
        yield break;
    }
}
