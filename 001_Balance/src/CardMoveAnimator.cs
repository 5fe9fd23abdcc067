/*
 * Applies card movement events from the simulation to hero views: position sync, instant moves,
 * starting and stopping a walk, and explosion knockback. Board positions become world points
 * through the BattleLines found under the scene's BattleField in Awake, so Awake must run before
 * any move or explosion event is handled. Each handler finishes in the same frame without waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardMoveAnimator : BattleEventAnimator
{
    private BattleLines battleLines;

    protected override void Awake()
    {
        base.Awake();
        // If the scene has no BattleField, FindObjectOfType returns null and Awake throws here.
        battleLines = Object.FindObjectOfType<BattleField>().GetComponentInChildren<BattleLines>();
    }

    [SimEventHandler]
    public IEnumerator Animate(SyncCardPositionWithPlayerEvent ev)
    {
        PlayerSimContext.cards[ev.cardId].SyncPosition();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(MoveCardEvent ev)
    {
        // Only instant moves are handled here; a MoveCardEvent without the instantly flag changes
        // nothing in this handler.
        if (ev.instantly)
        {
            PlayerSimContext.cards[ev.cardId].MoveInstantly(battleLines.GetPosition(ev.toPosition), ev.lookForward);
            yield break;
        }
    }

    [SimEventHandler]
    public IEnumerator Animate(MoveCardStartEvent ev)
    {
        PlayerSimContext.cards[ev.cardId].StartMoving();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(MoveCardStopEvent ev)
    {
        PlayerSimContext.cards[ev.cardId].StopMoving();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(PushToTargetEvent ev)
    {
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(ExplosionAnimateEvent ev)
    {
        BattleHero battleHero = PlayerSimContext.cards[ev.cardId];
        // Blast radius in world units is the configured aoeRange, measured in lines, times the
        // width of one line.
        float blastRadius = (float)(B.gameSettings.battleSetings.aoeRange * battleLines.GetLineWidth());
        foreach (CardId target in ev.targets)
        {
            BattleHero targetHero = PlayerSimContext.cards[target];
            Vector3 vector = targetHero.transform.position - battleHero.transform.position;
            vector.z = 0f;
            float distance = Mathf.Abs(vector.magnitude);
            // This scales the distance so that the blast edge maps to value, which makes the push
            // value*(1 - d/R). With value 2, radius 4 and distance 1, the scaled distance is 0.5
            // and the push is 1.5. At or beyond the radius the clamp gives 0.
            distance /= blastRadius / (float)ev.value;
            vector.Normalize();
            vector.z = 0f;
            // Zeroing x after normalizing keeps only the vertical part of the direction. A target
            // level with the source therefore gets no push, and the shift is the push times the
            // normalized y.
            vector.x = 0f;
            targetHero.transform.position += vector * Mathf.Clamp((float)ev.value - distance, 0f, ev.value);
        }
        yield break;
    }
}
