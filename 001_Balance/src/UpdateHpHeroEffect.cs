/*
 * Floating text with an optional plus sign shown at a hero. Awake collects the child Text
 * components that the Text, FontSize and FontColor setters write to. Appear places the effect at
 * the hero plus offset, Push nudges it, and the effect is hidden rather than destroyed.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpdateHpHeroEffect : BattleHeroEffect
{
    [SerializeField]
    protected SpriteRenderer plus;
    [SerializeField]
    protected Vector3 pushDelta;
    [SerializeField]
    protected float pushTime;

    public Vector3 offset;

    protected Text[] texts;

    private string text;

    public bool SetPlus
    {
        set
        {
            if (plus != null)
                plus.SetActive(value);
        }
    }

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;

            foreach (var t in texts)
                t.text = value;
        }
    }

    public int FontSize
    {
        set
        {
            foreach (var t in texts)
                t.fontSize = value;
        }
    }

    public Color FontColor
    {
        set
        {
            foreach (var t in texts)
                t.color = value;

            if (plus != null)
                plus.color = value;
        }
    }

    protected override void SetSide(bool isLeftSide)
    { }

    protected override void Awake()
    {
        base.Awake();

        // The setters below loop over this array, so they need Awake to have run first.
        texts = GetComponentsInChildren<Text>();
    }

    protected override void Appear()
    {
        transform.position = hero.GetBodyPart(BattleHeroBodyPart.WholeHero).position + offset;
        // Stops tweens left from an earlier push so the new position is not moved any further.
        gameObject.transform.DOKill();
    }
    protected override void Disappear()
    {
        StartCoroutine(DisappearAfterAnimationFinish());
    }

    protected IEnumerator DisappearAfterAnimationFinish()
    {
        var animator = GetComponentInChildren<Animator>();

        if (animator != null)
        {
            // Waits while the layer 0 state has not finished one cycle or is still blending, then
            // hides; with no Animator it hides at once.
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1 || animator.IsInTransition(0))
                yield return null;
        }

        Hide();
    }

    protected override void Destroy(float time)
    {
        Invoke("Hide", time);
    }

    private void Hide()
    {
        this.SetActive(false);
    }
    
    public override void OnHeroDie()
    {}

    protected override void Push()
    {
        if (!gameObject.activeInHierarchy)
            return;

        // A blendable move lets several pushes add their deltas instead of overriding each other.
        gameObject.transform.DOBlendableMoveBy(pushDelta, pushTime);
    }
}
