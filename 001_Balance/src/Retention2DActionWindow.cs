/*
 * Shows the reward window for a player who qualifies, either as a plain notice or as a claim
 * screen that reveals the hero granted by the rewards service. Start fills the hero buttons from
 * the first Retention2DReward and attaches a hidden select animation to each. OnOK claims the
 * reward and starts AnimateRewardSelection, which runs a light that sweeps across the buttons: six
 * fast cycles, then a slowing phase that stops on the rewarded hero. Animation events reach
 * PlaySelectAnimation, which shares the counter, speed and finished-flag fields with the coroutine
 * to drive each step.
 */
using UnityEngine;
using System.Collections;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using Balance;
using System;
using UnityEngine.UI;

public class Retention2DActionWindow : ControlModal {

    [SerializeField]
    protected CardIconButton[] heroButtons;

    [SerializeField]
    protected Animator imageIdleLightAnimator;

    [SerializeField]
    protected NewPersAnimation newHeroWindowPrefab;

    [SerializeField]
    protected GameObject animationPrefab;

    [SerializeField]
    protected GameObject notificationText;
    [SerializeField]
    protected GameObject takeRewardText;

    [SerializeField]
    protected Text okButtonText;

    [SerializeField]
    protected CardInform cardInformPrefab;

    /// <summary>
    /// True when there is nothing to claim, because the reward can no longer be given or was
    /// already received; OK then only closes the window.
    /// </summary>
    private bool notificationMode = true;

    private CardInform cardInform;

    /// <summary>
    /// One animator per hero button, same indexes as heroButtons; slots past the reward's hero
    /// count stay null.
    /// </summary>
    private Animator[] selectAnimations;
    /// <summary>
    /// Set by PlaySelectAnimation when a light cycle ends; the coroutine polls it to restart the
    /// light.
    /// </summary>
    private bool animationFinished;

    /// <summary>
    /// Counts the lit button points in the slowing phase; it is reset to 0 after the fast phase
    /// because fast-phase points also increment it.
    /// </summary>
    private int animationPointsCounter;

    private float animationCurrentSpeed;
    /// <summary>
    /// Speed removed from the light on each point so the slowing phase ends near slowPhaseEndSpeed.
    /// </summary>
    private float animationDeltaSpeed;

    private void Start() {
        notificationMode = 
            !R.profile.DailyRewards.Retention2D.CanGiveReward ||  // Player too old to get reward
            R.profile.DailyRewards.Retention2D.RewardReceived; // Player already got reward

        notificationText.SetActive(notificationMode);
        takeRewardText.SetActive(!notificationMode);

        if (!notificationMode) {
            okButtonText.text = LC.T("claim_button");
        }

        selectAnimations = new Animator[heroButtons.Length];
        // Only the first configured reward is used to fill the buttons.
        var reward = Retention2DReward.GetAll()[0];

        for (var i = 0; i < Math.Min(heroButtons.Length, reward.rewardHeroes.Length); i++) {
            var card = (reward.rewardHeroes[i].item.item as HeroItem).card;
            var newHero = new CardInstance(0, card);

            heroButtons[i].Init(newHero, null);
            CardInform.AddCardInfoAction(newHero, heroButtons[i].button, cardInformPrefab);

            // Each select animation is parented under its button, centred and hidden until a point
            // event turns it on.
            var s = Scene.Instantiate(animationPrefab);
            s.SetParent(heroButtons[i].gameObject);
            s.gameObject.transform.localPosition = Vector3.zero;

            s.SetActive(false);
            var animation = s.GetComponent<Animator>();
            selectAnimations[i] = animation;
        }
    }

    public void OnOK() {
        if (notificationMode) {
            // This may be just a notification so just close the window
            Close();
        }
        else {
            // Real reward !!!
            R.profile.MakeSnapshot();
            var item = R.services.rewardsService.ReceiveRetention2DReward();
            var item_card = (item.item as HeroItem).card;
            // The button whose card matches the granted hero sets how far the slowing sweep runs.
            int index = Array.FindIndex(heroButtons, x => (x.card.card == item_card));

            StartCoroutine(AnimateRewardSelection(index, item_card));
        }
    }

    IEnumerator AnimateRewardSelection(int index, Card newHero) {
        var fastPhaseSpeed = 3f;
        var slowPhaseEndSpeed = 1f;

        Singleton<UIDisableInput>.Instance.DisableInput();

        animationCurrentSpeed = fastPhaseSpeed;

        // Each fast cycle restarts the light by toggling its object and waits for the cycle's end
        // event before the next one.
        for (var i = 0; i < 6; i++) {
            animationFinished = false;
            imageIdleLightAnimator.gameObject.SetActive(false);
            imageIdleLightAnimator.gameObject.SetActive(true);
            imageIdleLightAnimator.speed = fastPhaseSpeed;

            while (animationFinished == false) {
                yield return null;
            }
        }

        animationPointsCounter = 0;

        // The loop exits after 9 + index points. For index 2: steps is 10 and delta is (3 - 1) /
        // 10 = 0.2, so speed falls from 3 to 1 over ten points and the eleventh ends it. If each
        // cycle reports points 0 to 3 in order, the last point lands on button 2.
        var steps = 8 + index;

        animationCurrentSpeed = fastPhaseSpeed;
        animationDeltaSpeed = (animationCurrentSpeed - slowPhaseEndSpeed) / steps;

        // The light is restarted only after a cycle's end event, always at the latest reduced
        // speed.
        while (steps >= animationPointsCounter) {
            if (animationFinished) {
                animationFinished = false;
                imageIdleLightAnimator.gameObject.SetActive(false);
                imageIdleLightAnimator.gameObject.SetActive(true);
                imageIdleLightAnimator.speed = animationCurrentSpeed;
            }
            yield return null;
        }

        imageIdleLightAnimator.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);

        selectAnimations[index].Play("Action_SelectPers_finish");

        yield return new WaitForSeconds(0.8f);

        Singleton<UIDisableInput>.Instance.EnableInput();

        // True when the granted hero was already in the pre-claim deck; it is passed on to the
        // new-hero window.
        var converted = R.profile.GetSnapshot().Deck.Cards.Find(x => x.card == newHero) != null;
        var closed = false;

        var w = Scene.Instantiate(this.newHeroWindowPrefab);

        w.Init(newHero, converted, () => { closed = true; } );

        // The window stays open until the new-hero window calls back.
        while (closed == false) {
            yield return null;
        }

        Close();
    }

    /// <summary>
    /// Called by animation events: indexes below 4 flash that button's select animation and count a
    /// point, any other index marks the end of a light cycle. Select animations keep their last
    /// speed once the light drops to 1 or less.
    /// </summary>
    public void PlaySelectAnimation(int index) {

        if (this.animationDeltaSpeed > 0) {
            this.animationCurrentSpeed -= animationDeltaSpeed;
            imageIdleLightAnimator.speed = animationCurrentSpeed;
        }

        if (index < 4) {
            selectAnimations[index].SetActive(false);
            selectAnimations[index].SetActive(true);
            if (animationCurrentSpeed > 1f) {
                selectAnimations[index].speed = animationCurrentSpeed;
            }
            animationPointsCounter++;
        }
        else {
            animationFinished = true;
        }
    }

}
