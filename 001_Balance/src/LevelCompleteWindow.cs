/*
 * Shows the end-of-battle window for campaign and arena levels. It compares the live profile with
 * the default snapshot to get level, team experience, coins and each card's experience change.
 * Init sets up the labels, sound, queued reward icons, card experience bars and the stars
 * coroutine. Update reveals one reward every 0.15 s. DoClose can unload the battle scene, and
 * OnReplay closes the window and opens the start window for the same campaign level.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Server;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using NetworkProtocol.Campaign;
using NetworkProtocol.Battle;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Inventory;

public class LevelCompleteWindow : ControlModal
{
    [SerializeField]
    protected Animator appearAnimator;
    [SerializeField]
    protected float starAppearTime = 1;
    [SerializeField]
    protected float startDelayTime = 0.9f;
    [SerializeField]
    protected Text level;
    [SerializeField]
    protected Text teamExp;
    [SerializeField]
    protected Text coins;
    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Button restartButton;
    [SerializeField]
    protected GameObject rewardsScrollObject;
    [SerializeField]
    protected ItemIconCommon reward;
    [SerializeField]
    protected CardIconLevelComplete battleIcon;
    [SerializeField]
    protected GameObject starsPanel;
    [SerializeField]
    protected Animator[] stars;
    [SerializeField]
    protected StartBattleWindow startBattleWindowPrefab;
    [SerializeField]
    protected LevelStatisticsWindow statisticsWindowPrefab;
    [SerializeField]
    protected Text cardExp;
    [SerializeField]
    protected Text cardExpBonus;
    [SerializeField]
    protected Image expBonusImage;
    [SerializeField]
    protected Image expImage;

    [SerializeField]
    protected GameObject winDecor;
    [SerializeField]
    protected GameObject loseDecor;

    protected LootInfoControl lootInfo;



    private List<ItemIconCommon> rewards = new List<ItemIconCommon>();
    private float deltaTimeLastRewardShown = 0;
    private bool scrollToEnd;

    /// <summary>
    /// Whether DoClose unloads the current scene and restarts menu music.
    /// </summary>
    private bool unloadTopScene;

    /// <summary>
    /// The window counts as started once the appear animation's current base-layer state has
    /// reached a normalized time of 1, or right away when no animator is assigned.
    /// </summary>
    public override bool IsStarted
    {
        get
        {
            if (appearAnimator == null)
                return true;

            if (appearAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                return false;

            return true;
        }
    }

    BattleInfo battleInfo;
    BattleResult battleResult;

    public void Init(BattleInfo battleInfo, BattleResult battleResult,bool canRestart = true,bool unloadTopScene = true)
    {
        this.unloadTopScene = unloadTopScene;
        this.battleInfo = battleInfo;
        this.battleResult = battleResult;


        var playerDeck = battleInfo?.PlayerCards;
        // Without a snapshot the current profile is used, so every experience and coin delta comes
        // out as zero.
        var profileSnapshot = R.profile.GetSnapshot(BodySnapshot.IdDefault)??R.profile;

        if (restartButton)
        {
            // Restart is shown only when it is allowed and a start window prefab is assigned.
            restartButton.gameObject.SetActive(canRestart && startBattleWindowPrefab != null);
        }

        if (level)
            level.text = R.profile.Level.ToString();
        
        if(teamExp)
        {
            var deltaExp = R.profile.GetExperienceDelta(profileSnapshot.Experience, profileSnapshot.Level);
            teamExp.text = deltaExp.ToString("+#;-#;0");
        }

        if (coins)
        {
            coins.text = (R.profile.Wallet[CurrencyType.Coins].Amount - profileSnapshot.Wallet[CurrencyType.Coins].Amount).ToString();
        }


        bool isWin = battleResult.ResultCode == BattleResultCode.kWin || 
            (battleInfo != null && battleInfo.IsInfiniteBattleComplete);

        if (winDecor)
            winDecor.SetActive(isWin);

        if (loseDecor)
            loseDecor.SetActive(!isWin);

        if (caption)
        {
            // Arena battles get the PvP captions and every other type gets the level captions.
            if (battleInfo != null && battleInfo.Type == BattleType.kArena)
            {
                caption.text = isWin ? LC.T("pvp_end_win_caption") : LC.T("pvp_end_lose_caption");
            }
            else
            {
                caption.text = isWin ? LC.T("level_end_window_win_caption") : LC.T("level_end_window_lose_caption");
            }
        }

        if (Scene.ActiveSceneName == AssetPath.Client.Scene.battle)
        {
            MusicManager.Instance.FadeCurrentMusicToRelativeVolume(0.2f,0.3f);
        }

        if (isWin)
        {
            SoundManager.Instance.PlaySound(B.audioClips.battleWin, volume: 1f);
        }
        else
        {
            SoundManager.Instance.PlaySound(B.audioClips.battleLose, volume: 1f);
        }

        if (reward)
        {
            // Fresh items become hidden icons in the rewards queue, which Update reveals in order.
            var freshItems = R.profile.Inventory.GetFreshItems();
            foreach (var item in freshItems)
            {
                var icon = Scene.Instantiate(reward);
                icon.itemInstance = item;
                icon.showAsCraftInfo = false;

                icon.transform.SetParent(reward.transform.parent, false);
                icon.onTouchAction = (Item i, bool pressed) => 
                {
                    if(lootInfo != null)
                        Destroy(lootInfo.gameObject);
                    if (pressed)
                    {
                        lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
                        lootInfo.InitWithInventoryAmount(i);
                    }
                };
                icon.gameObject.SetActive(false);
                rewards.Add(icon);
            }

            reward.gameObject.SetActive(false);
        }

        deltaTimeLastRewardShown = 0;

        int increaseExp = 0;
        if (playerDeck != null && battleIcon != null)
        {
            bool soundPlayed=false;
            foreach (var cardInstance in playerDeck)
            {
                var icon = Scene.Instantiate(battleIcon);
                var cardState = battleResult.AllCardStates.Find(x => x.NetworkId == cardInstance.NetworkId);
                
                // A card missing from the result is shown with a new state and 0 HP.
                if (cardState == null)
                {
                    cardState = new CardState();
                    cardState.Hp = 0;
                }
                
                var cardIconInstane = R.profile.Deck.GetCardInstance(cardInstance.NetworkId);
                var cardBeforeIconInstane = profileSnapshot.Deck.GetCardInstance(cardInstance.NetworkId);
                
                icon.icon.Init(cardIconInstane, cardState);
                // The bar uses a 0 to 1 range, and experience is passed as a fraction of the
                // required amount.
                icon.expSlider.maxValue = 1;

                // A level change animates the bar from 0 to the new fraction and triggers the
                // level-up sound. For example, 30 of 120 gives 0.25. Otherwise the bar moves from
                // the old fraction to the new one, such as 50/100 = 0.5 to 80/100 = 0.8.
                if(profileSnapshot!= null && cardIconInstane.Level != cardBeforeIconInstane.Level)
                {
                    soundPlayed = true;
                    icon.Init(0, 1.0f*cardIconInstane.Exp/cardIconInstane.requiredExperience, true);
                }
                else
                {    
                    icon.Init(1.0f*cardBeforeIconInstane.Exp/cardBeforeIconInstane.requiredExperience, 1.0f*cardIconInstane.Exp/cardIconInstane.requiredExperience, false);
                }
                icon.transform.SetParent(battleIcon.transform.parent, false);

                int cardIncreaseExp;
                // While the friends experience buff is active, the delta is divided by the
                // modifier to get the base gain. For example, 30 with a modifier of 1.5 gives 20.
                if (B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
                    cardIncreaseExp = (int)(cardIconInstane.GetExpirienceDelta(cardBeforeIconInstane.Exp, cardBeforeIconInstane.Level) / B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff));
                else
                    cardIncreaseExp = cardIconInstane.GetExpirienceDelta(cardBeforeIconInstane.Exp, cardBeforeIconInstane.Level);
                // increaseExp keeps the largest gain of any card and feeds the experience and
                // bonus labels.
                if (increaseExp < cardIncreaseExp)
                    increaseExp = cardIncreaseExp;
            }
            
            if (soundPlayed)
            {
                SoundManager.Instance.PlaySound(B.audioClips.levelUp, volume: 1f);
            }
        }
        if (battleIcon != null)
        {
            battleIcon.gameObject.SetActive(false);
        }

        // stars
		if( starsPanel != null )
        {
            // Stars appear only for replayable campaign levels. Otherwise the panel is hidden.
            if (NeedShowStars(battleInfo))
            {
                StartCoroutine(ShowStars(battleInfo));
            }
            else
            {
                starsPanel.SetActive(false);
            }
		}

        if(cardExp != null)
        {
            cardExp.text = LC.T("get_exp_each",increaseExp);
            // With no gain, all four experience widgets are hidden, but only when all four are
            // assigned.
            if (increaseExp == 0 && expImage != null && cardExpBonus != null && expBonusImage != null)
            {
                GameObjectExtensions.SetActive(cardExp, false);
                GameObjectExtensions.SetActive(expImage, false);
                GameObjectExtensions.SetActive(cardExpBonus, false);
                GameObjectExtensions.SetActive(expBonusImage, false);
            }
        }

        if (cardExpBonus != null && expBonusImage!=null)
        {
            if(B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
            {
                GameObjectExtensions.SetActive(cardExpBonus, true);
                GameObjectExtensions.SetActive(expBonusImage, true);
                var mod = B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff);
                // The bonus is the buffed amount minus the base amount. For example, 20 with a
                // modifier of 1.5 gives 30 - 20 = 10.
                cardExpBonus.text = LC.T("get_exp_bonus", (int)(increaseExp * mod - increaseExp));
                if (increaseExp == 0)
                {
                    GameObjectExtensions.SetActive(cardExpBonus, false);
                    GameObjectExtensions.SetActive(expBonusImage, false);
                }
            }
            else
            {
                GameObjectExtensions.SetActive(cardExpBonus, false);
                GameObjectExtensions.SetActive(expBonusImage, false);
            }
        }
    }

    void Update()
    {
        
        if (scrollToEnd)
        {
            rewardsScrollObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1f;
            scrollToEnd = false;
        }

        if (rewards.Count > 0)
        {
            deltaTimeLastRewardShown += Time.deltaTime;
            // Strictly more than 0.15 s must pass between reveals, and scrolling to the end
            // happens on the next frame.
            if (deltaTimeLastRewardShown > 0.15f)
            {
                GameObjectExtensions.SetActive(rewards[0], true);
                rewards.RemoveAt(0);
                deltaTimeLastRewardShown = 0;
                scrollToEnd=true;
            }
        }
    }

    /// <summary>
    /// Only campaign battles qualify, and the level's map entry decides through its replayable
    /// flag.
    /// </summary>
    bool NeedShowStars(BattleInfo battleInfo)
    {
        if (battleInfo == null)
            return false;

        if (battleInfo.Type != NetworkProtocol.Battle.BattleType.kCampaign)
            return false;

        var campaignBattle = battleInfo.Source.CampaignBattle;
        return campaignBattle.LevelDetail.mapEntry.replayable;
    }

	/// <summary>
	/// Waits startDelayTime, then enables star animators one by one with starAppearTime between
	/// them.
	/// </summary>
	IEnumerator ShowStars(BattleInfo battleInfo)
	{
		yield return new WaitForSeconds(startDelayTime);

        // Auto battles, and battles without campaign data, show all 3 stars instead of the earned
        // count.
        var starsCnt = 3;

        if (battleInfo.Source.CampaignBattle != null && !battleInfo.Source.CampaignBattle.AutoBattle)
        {
            starsCnt=battleInfo.GetStars();
        }


        for (var i = 0; i < stars.Length;i++)
        {
            // The first unassigned star ends the sequence, and any later stars are left untouched.
            if ( stars[i] == null ) {
                yield break;
            }
            
            // With 2 stars earned and 3 animators, the first two are enabled and the third is
            // disabled.
            stars[i].enabled=(i<starsCnt);

            yield return new WaitForSeconds(starAppearTime);
        }
	}

    // method will be called from base class (ControlModal) when the window has closed
    protected override void DoClose()
    {
        // Stops the stars coroutine before the base close. The scene is unloaded only when Init
        // asked for it.
        StopAllCoroutines();
        base.DoClose();

        if (unloadTopScene) {
            LoadingManager.Instance.UnloadCurrentScene();

            SingletonComponent<GameAudio>.Instance.PlayMenuMusic();
        }
    }

	public void OnStatistics() 
    {
        LevelStatisticsWindow uiStatisticsWindow = Scene.Instantiate(statisticsWindowPrefab);
        uiStatisticsWindow.Init(battleInfo, battleResult);
	}

    /// <summary>
    /// Closes this window, then opens the start window for the same campaign level.
    /// </summary>
    public void OnReplay()
    {
        ShowStartBattleWindow();
    }

    void ShowStartBattleWindow()
    {
        Close();

        // Battles without campaign data only close the window.
        if (battleInfo != null && battleInfo.Source.CampaignBattle != null)
        {
            var levelInfo = R.profile.GetCampaignLevel(battleInfo.Source.CampaignBattle.LevelDetail);
            var window = Scene.Instantiate(startBattleWindowPrefab);
            window.Init(levelInfo);
        }
    }
}
