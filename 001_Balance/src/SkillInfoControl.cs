/*
 * Shows one skill of a card and handles upgrading it. Init stores the card, skill and friend flag
 * and fills the caption, level, coin price, icon, description and lock state. Refresh then decides
 * whether the upgrade button is shown and usable. OnUpgrade checks coins and skill points, plays
 * the animation and sends the upgrade through the cards service. BuySkillPoints offers a
 * crystal-paid reset or a higher VIP tier, and OnDetailShow and OnDetailHide create and destroy a
 * detail popup as a pair.
 */
using System;
using Balance;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameObject = UnityEngine.GameObject;
using Image = UnityEngine.UI.Image;
using NetworkProtocol.Cards;
using NetworkProtocol;

public class SkillInfoControl : MonoBehaviour
{
    #region Variables

    [SerializeField] protected SkillInform skillDetailsPrefab;
    [SerializeField] protected Text caption;
    [SerializeField] protected Text level;
    [SerializeField] protected Text priceCoins;
    [SerializeField] protected Image coinsIcon;
    [SerializeField] protected Image icon;
    [SerializeField] protected Text description;
    [SerializeField] protected Text locked;
    [SerializeField] protected GameObject unlocked;
    [SerializeField] public CustomButton detailButton;
    [SerializeField] protected Button upgradeButton;
    [SerializeField] protected GameObject lockedGrayImage;

    [SerializeField] protected GameObject upgradeAnimation;

    #endregion

    private SkillInstance skill;
    private CardInstance card;
    private SkillInform skillDetailsWindow;
    private bool isFriendCard;

    public void Init(CardInstance card, SkillInstance skill, bool isFriendCard = false)
    {
        this.skill = skill;
        this.card = card;
        this.isFriendCard = isFriendCard;

        caption.text = skill.skill.caption;
        level.text = skill.Level.ToString();

        // While the tutorial still grants free skill points, the price is 0. Otherwise it comes
        // from the card settings for this skill's index on the card and its current level, and
        // OnUpgrade repeats the same formula for its coin check.
        priceCoins.text = StoreWindow.FormatPrice(new Currency
        {
            Free = R.profile.Tutorials.FreeSkillPoints <= 0 ? B.cardSettings.GetSkillUpgradePrice(card.GetSkillIndex(skill.skill.name), skill.Level) : 0,
            Type = CurrencyType.Coins
        });

        icon.sprite = skill.skill.icon;
        if (description != null)
        {
            description.text = skill.skill.GetDescription(card, skill);
        }
        
        // Level 0 means locked: the unlocked marker hides and the unlock hint is shown instead.
        unlocked.SetActive(skill.Level > 0);
        locked.text = skill.Level <= 0 ? skill.skill.unlockInfo : string.Empty;
        
        Refresh();
    }

    void OnEnable()
    {
        // Hidden on enable so that it appears only when OnUpgrade activates it.
        if (upgradeAnimation != null)
        {
            upgradeAnimation.SetActive(false);
        }
    }
    
    private void Refresh()
    {
        if (upgradeButton != null)
        {
            // The cap is looked up by the skill's position in the card's skill list, matched by
            // name.
            var cap = B.cardSettings.skillLevelCap[card.card.skills.FindIndex(x => x.name == skill.skill.name)];

            upgradeButton.gameObject.SetActive(R.profile.Level >= B.gameSettings.skillLevelUpUnlockLevel);
            // Upgrading is allowed while skill level plus cap stays below the card level. For
            // example, level 3 with cap 2 on a level-6 card gives 5 < 6, which enables it, while a
            // level-5 card disables it. The price labels follow the same flag, and the button is
            // shown only once the profile level reaches the unlock level.
            var b = skill.Level + cap < card.Level;
            upgradeButton.interactable = b;
            coinsIcon.SetActive(b);
            priceCoins.SetActive(b);
        }

        if (lockedGrayImage)
            lockedGrayImage.SetActive(skill.Level <= 0);
    }

    public void OnUpgrade()
    {
        // Friend cards never upgrade. The coin check comes before the skill-point check, so a
        // player with coins but no points is sent to BuySkillPoints instead.
        if(!isFriendCard && StoreWindow.CheckHasEnoughCurrency(R.profile.Tutorials.FreeSkillPoints <= 0 ? B.cardSettings.GetSkillUpgradePrice(card.GetSkillIndex(skill.skill.name), skill.Level) : 0,
                            CurrencyType.Coins))
        {
            if (R.profile.SkillPoints.Value <= 0)
            {
                BuySkillPoints();
                return;
            }

            if (upgradeAnimation != null)
            {
                // Switching it off before on makes it reactivate even when it was still active.
                upgradeAnimation.SetActive(false);
                upgradeAnimation.SetActive(true);
            }
            
            GlobalTextTooltip.Show(skill.skill.GetDescriptionUp(card, skill));
            R.services.cardsService.UpgradeSkill(card.NetworkId, skill.skill.name);
            
            Refresh();
        }
    }

    public void OnDowngrade()
    {
        R.services.cheatService.RemoveCardSkills(card.NetworkId, skill.skill.name);
    }

    /// <summary>
    /// Resets are offered while the reset count is below the allowance of the player's VIP tier.
    /// The crystal check runs only after the player confirms, and declining does nothing. Past the
    /// allowance, a higher VIP tier with more resets than already used is offered.
    /// </summary>
    public static void BuySkillPoints()
    {
        if (R.profile.SkillPoints.ResetAttempts < B.gameSettings.vip[R.profile.VipStatus.Status].resetSkillPointsTimes)
        {
            MessageBox.ShowConfirmMessage(LC.T("reset_skill_points", B.gameSettings.vip.resetSkillPointsPrice),
                () =>
                {
                    if (StoreWindow.CheckHasEnoughCurrency(B.gameSettings.vip.resetSkillPointsPrice, CurrencyType.Crystals))
                    {
                        R.services.cardsService.ResetSkillPoints();
                    }
                },
                () => { });
        }
        else
        {
            VipStatusOffers.OfferHigherVipStatusIfAvailable(b => b.resetSkillPointsTimes > R.profile.SkillPoints.ResetAttempts,
                                                            B.gameSettings.vip[R.profile.VipStatus].resetSkillPointsTimes > 0);
        }
    }

    /// <summary>
    /// Each call creates a new popup and keeps only the newest one in skillDetailsWindow, which
    /// OnDetailHide destroys.
    /// </summary>
    public void OnDetailShow()
    {
        skillDetailsWindow = Scene.Instantiate(skillDetailsPrefab);
        skillDetailsWindow.skillDescription.text = skill.skill.GetDescription(card, skill);
    }

    public void OnDetailHide()
    {
        if (skillDetailsWindow != null)
        {
            Destroy(skillDetailsWindow.gameObject);
            skillDetailsWindow = null;
        }
    }
}
