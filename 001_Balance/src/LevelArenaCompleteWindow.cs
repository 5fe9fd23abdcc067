/*
 * Shows the arena battle result: win or lose decor, caption, music and sound, one icon per player
 * card, and the rating change from the latest attacking arena log message. Init fills all of this
 * in one pass and keeps the battle data for OnStatistics. DoClose unloads the battle scene and
 * switches back to menu music.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Server;
using NetworkProtocol.Cards;
using NetworkProtocol.Battle;
using Balance;

public class LevelArenaCompleteWindow : ControlModal
{
    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Text oldRating;
    [SerializeField]
    protected GameObject newRatingHolder;
    [SerializeField]
    protected Text newRating;
    [SerializeField]
    protected Text newRatingUp;
    [SerializeField]
    protected CardIconLevelComplete battleIcon;
    [SerializeField]
    protected LevelStatisticsWindow statisticsWindowPrefab;

    BattleInfo battleInfo;
    BattleResult battleResult;

    [SerializeField]
    protected GameObject winDecor;
    [SerializeField]
    protected GameObject loseDecor;

    public void Init(BattleInfo battleInfo, BattleResult battleResult,bool canRestart = true)
    {
        this.battleInfo = battleInfo;
        this.battleResult = battleResult;
        
        var playerDeck = battleInfo?.PlayerCards;

        // A completed infinite battle counts as a win even when the result code is not kWin.
        bool isWin = battleResult.ResultCode == BattleResultCode.kWin || 
            (battleInfo != null && battleInfo.IsInfiniteBattleComplete);

        if (winDecor)
            winDecor.SetActive(isWin);

        if (loseDecor)
            loseDecor.SetActive(!isWin);

        if(caption)
        caption.text = isWin ? LC.T("pvp_end_win_caption") : LC.T("pvp_end_lose_caption");


        // Music is faded only when the battle scene is active.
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

        // One icon is cloned from the battleIcon template for each card in the player's deck, and
        // the template is hidden afterwards.
        if (playerDeck != null && battleIcon != null)
        {
            bool soundPlayed = false;
            foreach (var cardInstance in playerDeck)
            {
                var icon = Scene.Instantiate(battleIcon);
                var cardState = battleResult.AllCardStates.Find(x => x.NetworkId == cardInstance.NetworkId);
                
                // A card with no state in the result is shown with a fresh state and 0 HP.
                if (cardState == null)
                {
                    cardState = new CardState();
                    cardState.Hp = 0;
                }
                
                var cardIconInstane = R.profile.Deck.GetCardInstance(cardInstance.NetworkId);
                
                
                icon.icon.Init(cardIconInstane, cardState);
                // The slider range is the card's required experience, and it is given the current
                // experience as both start and end, so it shows a static bar.
                icon.expSlider.maxValue = cardIconInstane.requiredExperience;
                icon.Init(cardIconInstane.Exp, cardIconInstane.Exp, false);
                icon.transform.SetParent(battleIcon.transform.parent, false);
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

        // Arena log messages are sorted by timestamp so that FindLast returns the most recent
        // attacking entry.
        var logMessages = R.messageBox.GetAll<ArenaBattleLogClientMessage>();
        if (logMessages.Count > 1) 
        {
            // The comparison casts the timestamp difference to int to get its sign.
            logMessages.Sort((x,y)=>(int)(x.Timestamp-y.Timestamp));
        }

        var lastAttack = logMessages.FindLast(x=>x.m.IsAttacking);
        if (lastAttack!=null)
        {
            var ratingRise = lastAttack.m.RankChange;

            // With no rank change, only the old-rating label shows the rank, and the new-rating
            // group is hidden.
            if (ratingRise == 0)
            {
                if (oldRating != null)
                    oldRating.text = lastAttack.m.Rank.ToString();
                
                newRatingHolder.SetActive(false);
            }
            else
            {
                // Both labels hold the current rank, but only one is shown: newRatingUp for a
                // rise, newRating for a drop.
                if (newRatingUp != null)
                {
                    newRatingUp.text = lastAttack.m.Rank.ToString();
                    GameObjectExtensions.SetActive(newRatingUp, ratingRise > 0);
                }

                if (newRating != null)
                {
                    newRating.text = lastAttack.m.Rank.ToString();
                    GameObjectExtensions.SetActive(newRating, ratingRise <= 0);
                }

                if (oldRating != null)
                {
                    // Written as Rank plus RankChange, so a Rank of 1000 with a change of 25 gives
                    // 1025.
                    oldRating.text = (lastAttack.m.Rank + ratingRise).ToString();
                }
            }
            
            
        } else 
        {
            // Without any attacking log entry, no rating change is shown.
            newRatingHolder.SetActive(false);
        }

    }

    // method will be called from base class (ControlModal) when the window has closed
    protected override void DoClose()
    {
        // Coroutines are stopped before the base close, and the scene is unloaded after it.
        StopAllCoroutines();
        base.DoClose();
        
        LoadingManager.Instance.UnloadCurrentScene();

        SingletonComponent<GameAudio>.Instance.PlayMenuMusic();
    }

	public void OnStatistics() 
    {
        // Opens a statistics window for the battle data stored by Init, so Init must run first.
        LevelStatisticsWindow uiStatisticsWindow = Scene.Instantiate(statisticsWindowPrefab);
        uiStatisticsWindow.Init(battleInfo, battleResult);
	}
}
