/*
 * Manages the floating health bar over a hero. Init shifts the bar vertically by the card's
 * configured offset, hides it and gives it the enemy colour. Each UpdateHp shows the bar with the
 * new value, tints friendly bars from minColor toward maxColor, and restarts a timer that hides
 * the bar again.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(Canvas))]
public class BattleHeroUI : MonoBehaviour
{
    [SerializeField]
    protected Slider hp;

    [SerializeField]
    protected Image hpSlider;

    [SerializeField]
    protected Color maxColor;

    [SerializeField]
    protected Color enemyColor;

    [SerializeField]
    protected Color minColor;

    private bool isEnemy;

    public void Init(CardInstance card, bool isEnemy)
    {
        this.isEnemy = isEnemy;
        
        var pos = hp.transform.localPosition;
        pos.y+=card.card.detail.uiHpBarOffset;
        hp.transform.localPosition = pos;
        
        hp.SetActive(false);

        hpSlider.color = enemyColor;
    }

    public void UpdateHp(double percent)
    {
        if (percent == 0 && hp.value == 0) // no reason to do all HpAppear routine
            return;

        // Cancels any pending hide so the bar stays up for the full delay after the latest update.
        CancelInvoke("HideHp");

        hp.value = (float)percent;
        hp.gameObject.SetActive(true);

        if (!isEnemy)
        {
            // Blends linearly by the fill value. At 0.25 the colour is 75% minColor and 25%
            // maxColor, and alpha is 1 from the three-argument constructor.
            hpSlider.color = new Color(
                minColor.r * (1 - hp.value) + maxColor.r * hp.value,
                minColor.g * (1 - hp.value) + maxColor.g * hp.value,
                minColor.b * (1 - hp.value) + maxColor.b * hp.value
            );
        }

        // A bar that reaches zero uses the separate death display time instead of the normal one.
        Invoke("HideHp", percent != 0 ? B.gameSettings.visual.hpAppearTime : B.gameSettings.visual.hpAppearTimeDeath);
    }

    private void HideHp()
    {
        hp.gameObject.SetActive(false);
    }
}
