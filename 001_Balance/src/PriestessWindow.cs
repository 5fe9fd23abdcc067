using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PriestessWindow : ControlModal
{
    /// <summary>
    /// Chest button which will set as last chested in chests collection
    /// </summary>
    [SerializeField]
    private PriestessChest chestButton;
    /// <summary>
    /// Slider to display progress
    /// </summary>
    [SerializeField]
    private Slider slider;
    /// <summary>
    /// Objects with animators of priest under chest holder 
    /// </summary>
    [SerializeField]
    private GameObject[] priestessAnimatorsObjects;
    /// <summary>
    /// Displays amount of health of momentary progress
    /// </summary>
    [SerializeField]
    private Text amount;
    /// <summary>
    /// Progress filling speed
    /// </summary>
    [SerializeField]
    private float fillSpeed;
    /// <summary>
    /// Holder for priessess chests
    /// </summary>
    [SerializeField]
    private RectTransform chestHolder;
    /// <summary>
    /// Offset of chest holder when animating, center of chest will be on center of window
    /// </summary>
    [SerializeField]
    private float initOffset = 400;

    /// <summary>
    /// Indicates action of filling the bar with progress
    /// </summary>
    private bool animate;
    /// <summary>
    /// Progress filling purchase amount limit
    /// </summary>
    private int toAmount;
    /// <summary>
    /// Lenght of slider bar where all chests lay in equal distance
    /// </summary>
    private float sliderLenght;
    /// <summary>
    /// Initial position of chest holder relative to parent
    /// </summary>
    private Vector3 initSliderPosition;
    /// <summary>
    /// All chests in window component sequence
    /// </summary>
    private List<PriestessChest> chests = new List<PriestessChest>();
    /// <summary>
    /// Current progress filled amount
    /// </summary>
    private int currentAmount;
    /// <summary>
    /// Progress delta at the momentum
    /// </summary>
    private int deltaAmount;

    /// <summary>
    /// Updates the progress bar per momentary amount of current filling with IAP
    /// </summary>
    private void UpdateSliderValue()
    {
        // Sets max amount in units of total amount of chests in collection
        slider.maxValue = 1;
        // Cost of one unit which is one filled chest in collection
        float oneChestValue = 1 / (float)chests.Count;
        // Number of chests whose cost is strictly below the current amount; a chest costing
        // exactly the current amount still counts as the next target.
        int passedChestsCount = 0;
        // Cost of the last passed chest, or 0 when none is passed, so the first segment starts
        // from zero.
        int lastPassedRewardAmount = 0;
        
        // Find relative value of progress bar depending on offset from the last unfilled chest amount 
        foreach (var chest in chests)
        {
            // Counting already passed chesta
            if (chest.info.spendHardCurrencyAmount < currentAmount)
            {
                passedChestsCount++;
                lastPassedRewardAmount = chest.info.spendHardCurrencyAmount;
            }
            else 
            {
                // Chest costs are taken as ascending, so the first unpassed chest ends the scan.
                break;
            }
        }


        // The next chests cost value
        var valueMax = chests[Mathf.Min(passedChestsCount, chests.Count - 1)].info.spendHardCurrencyAmount;
        var valueSpan = Mathf.Max(1, valueMax - lastPassedRewardAmount);
        // Filling progress value
        slider.value = oneChestValue * (passedChestsCount + (float)(currentAmount - lastPassedRewardAmount) / valueSpan);
        
        // Calculation of chest offset movement on each frame of animation
        deltaAmount = valueSpan;
        // Each chest owns an equal share of the bar, filled linearly between the previous and the
        // next chest cost. With 4 chests at 100, 200, 300, 400 and 250 spent: 2 passed, segment
        // 200..300, value = 0.25 * (2 + 50/100) = 0.625. Once every chest is passed the index is
        // clamped to the last chest, so the fraction can go above one segment.
        amount.text = currentAmount.ToString();
    }

    /// <summary>
    /// Enables animating
    /// Initializes slider sizes
    /// Creates chest sequence from spend hard currency profile data and server balance
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        foreach (var item in priestessAnimatorsObjects)
        {
            // Priest animators stay hidden unless a fill animation is going to run.
            item.SetActive(false);
        }

        
        
        // Read before the progress service call below, so this is the amount as it was before any
        // catch-up update.
        currentAmount = R.profile.SpendHardCurrency.TotalSpended;
        sliderLenght = slider.GetComponent<RectTransform>().rect.width;
        
        // Remembering initial chest holder position
        initSliderPosition = chestHolder.localPosition;


        // Creating chests in chest holder with scaling relative to chest cost
        int i = 0;
        foreach (var reward in B.gameSettings.spendHardCurrency.rewards)
        {
            var chest = Instantiate(chestButton);
            chest.SetParent(chestHolder);
            chest.Init(reward, i);

            // Declaring the offset to set each chest in reward amount's distance from each other
            var offset = (i + 1) * sliderLenght / B.gameSettings.spendHardCurrency.rewards.Length;
            // Chest i sits at (i + 1) / count of the slider width, so the last chest lands at the
            // bar's end; 5 rewards on a 1000 wide bar gives offsets 200, 400 ... 1000.
            chest.transform.localPosition = chestButton.transform.localPosition + new Vector3(offset, 0);
            chests.Add(chest);
            i++;
        }

        // Update progress bar and place chest holder to match progress
        UpdateSliderValue();
        // The holder scrolls left only once the filled point passes initOffset, keeping the
        // current point near the window center; before that the holder stays at its start.
        chestHolder.localPosition = initSliderPosition - new Vector3(Mathf.Max(0, (slider.value * sliderLenght) - initOffset), 0);

        // Hide empty chest button
        chestButton.SetActive(false);
        // Updating progress for case of if client data is corrupted and has less chesteds unlocked than there was spended
        R.services.progressService.UpdateSpendHardCurrencyProgress();
        // Setting up current amount filled by compare bar progress to reached chest spended amount
        toAmount = R.profile.SpendHardCurrency.TotalSpended;

        // Enables animation if there is still steps to unlock
        if (R.profile.SpendHardCurrency.LastRewardRecieved + 1 < B.gameSettings.spendHardCurrency.rewards.Length)
        {
            // Cost of the next chest not yet received.
            var profileValue = B.gameSettings.spendHardCurrency.rewards[R.profile.SpendHardCurrency.LastRewardRecieved + 1].spendHardCurrencyAmount;
            if (currentAmount >= profileValue)
            {
                // Starting just below that cost makes the fill cross it, so the chest unlock plays
                // during the animation instead of showing as already passed.
                currentAmount = profileValue - 1;
            }
        }
        
        // Animation runs only when the amount changed or was pulled back above; with no change the
        // bar is shown still.
        if (toAmount != currentAmount)
        {
            animate = true;
            foreach (var item in priestessAnimatorsObjects)
            {
                item.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Progress bar animation action
    /// </summary>
    /// <returns></returns>
    IEnumerator Start()
    {
        if (!animate)
        {
            // Nothing to animate, so input is never blocked.
            yield break;
        }

        // Disabling input to prevent chest unlock animation disturbing
        UIDisableInput.Instance.DisableInput();

        // Unlock resumes from the first chest not yet unlocked; if all are unlocked the index
        // falls back to 0 and the checks below just compare costs again.
        var index = chests.FindIndex(x => !x.unlocked);
        if(index == -1)
        {
            index = 0;
        }

        // Filling the bar if animated to the point that have spended hard currency in max
        while (currentAmount < toAmount)
        {
            // Step scales with the current segment's cost span, so each segment takes about the
            // same time whatever its size. The cast truncates, so each frame adds at least 1.
            currentAmount += Mathf.Max(1, (int)(deltaAmount * fillSpeed * Time.deltaTime));
            // Clamped so the bar never overshoots the target amount.
            currentAmount = Mathf.Min(toAmount, currentAmount);

            UpdateSliderValue();
            chestHolder.localPosition = initSliderPosition - new Vector3(Mathf.Max(0, (slider.value * sliderLenght) - initOffset), 0);

            // Check for chests involved in current are inside the progress but are not unlocked yet
            if(index < chests.Count  && currentAmount >= chests[index].info.spendHardCurrencyAmount) {
                // Filling pauses while the chest unlock coroutine and a half second delay play; at
                // most one chest unlocks per frame step.
                yield return StartCoroutine(chests[index].Unlock());
                yield return new WaitForSeconds(0.5f);
                index++;
            }

            yield return new WaitForEndOfFrame();
        }
        // Check remaining chests to ensure all of involved are unlocked
        currentAmount = toAmount;
        UpdateSliderValue();
        // Covers chests whose cost was reached in the same frame as others, which the loop above
        // did not get to unlock.
        while (index < chests.Count)
        {
            if(currentAmount >= chests[index].info.spendHardCurrencyAmount)
            {
                yield return StartCoroutine(chests[index].Unlock());
                yield return new WaitForSeconds(0.5f);
            }
            index++;
        }

        // Disables current input block
        UIDisableInput.Instance.EnableInput();

        animate = false;
        if (R.profile.SpendHardCurrency.TotalSpended == 0)
        {
            // With nothing spent the window has nothing to show and closes itself.
            Close();
        }
    }

    /// <summary>
    /// Overrides normal close action of window if it has safe animation
    /// </summary>
    protected override void DoClose()
    {
        if (animate)
        {
            // Closing is ignored while the fill animation runs, so input and chest unlocks always
            // finish.
            return;
        }

        base.DoClose();
    }
}
