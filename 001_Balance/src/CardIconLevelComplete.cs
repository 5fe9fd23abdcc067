/*
 * Animates a card's experience bar after a level ends, moving it from the old value to the new
 * one. Init places the bar at the start value, hides the handle and, after animationStartTime
 * seconds, starts the animation, which also reveals the level-up marker. Update then steps the
 * slider toward the target by speed each frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CardIconLevelComplete : MonoBehaviour
{
	public CardIconButton icon;
    public Slider expSlider;
    public Text exp;
    public Text expCaption;
    [SerializeField] private GameObject levelUp;

    private bool animationStarted;
    private float toExp;
    private bool isLevelUp;
    [SerializeField] private float speed = 0.01f;
    [SerializeField] private float animationStartTime = 1;

    public void Init(float fromExp, float toExp, bool levelChanged = false)
    {
        expSlider.value = fromExp;
        this.toExp = toExp;
        isLevelUp = levelChanged;
        
        if (levelUp != null)
        {
            levelUp.SetActive(false);
        }

        if (expSlider.handleRect != null)
        {
            expSlider.handleRect.gameObject.DOFade(0.0f, 0.01f);

            // The animation is scheduled only when the bar has a handle and the value actually
            // changes.
            if (fromExp != toExp)
            {
                Invoke("StartAnimation", animationStartTime);
            }
        }
	}

    private void StartAnimation()
    {
        animationStarted = true;
        expSlider.handleRect.gameObject.DOFade(1.0f, 0.5f);
        if (levelUp != null && isLevelUp)
        {
            levelUp.SetActive(true);
        }
    }

    void Update()
    {
        if(animationStarted)
        {
            if (toExp != expSlider.value)
            {
                if (toExp < expSlider.value)
                {
                    // A target below the current value means the bar has wrapped past a level. For
                    // example, going from 0.8 to 0.3 restarts at 0 and climbs to 0.3.
                    expSlider.value = 0;
                }

                expSlider.value = Mathf.MoveTowards(expSlider.value, toExp, speed);
                expSlider.handleRect.SetActive(true);
            }
            else if(expSlider.handleRect != null)
            {
                // Once the target is reached, the handle fades out and the per-frame stepping
                // stops.
                expSlider.handleRect.gameObject.DOFade(0.0f, 0.5f);
                animationStarted = false;
            }
        }
    }
}
