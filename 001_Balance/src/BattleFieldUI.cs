/*
 * Drives the battle screen's heads-up display from simulation events: it fades the screen in at
 * game start and out on request, shows the clock, coin and trophy counts, and hands battle-finish
 * cleanup to the fight panel. Init must run before any time event arrives, because it sets which
 * text shows the clock and configures the fight panel, stage label and arena plates by battle
 * type. The pauseEnabled flag ties everything together. Game start turns it on, and fade-out or
 * battle finish turns it off. Both the pause button and the Android back button go through
 * OnPause, which opens the pause modal only while the flag is set. With cheats on, the modal can
 * end the battle by injecting lethal damage events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Campaign;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BattleFieldUI : BattleEventAnimator, IBackButtonHandler
{
    public FightPanel fightPanel;

    [SerializeField]
    protected Pause pausePrefab;

    [SerializeField]
    protected Text stage;

    [SerializeField]
    protected Text moneyCount;

    [SerializeField]
    protected Text tropheyCount;

    [SerializeField]
    protected Text battleTime;

    [SerializeField]
    protected Text arenaBattleTime;

    /// <summary>
    /// Points at the text that shows the clock. Init sets it to battleTime or arenaBattleTime, so
    /// UpdateBattleTime needs Init to have run first.
    /// </summary>
    protected Text time;

    [SerializeField]
    protected Button pauseButton;

    [SerializeField]
    protected GameObject ribbonObj;

    [SerializeField]
    protected Text ribbonText;

    [SerializeField]
    protected GameObject battleObj;

    [SerializeField]
    protected GameObject arenaBattleObj;

    [SerializeField]
    protected RivalPlateControl arenaBattleAttacker;

    [SerializeField]
    protected RivalPlateControl arenaBattleDefender;

    [SerializeField]
    protected GameObject fader;

    /// <summary>
    /// Computed only in EnablePauseButtonHandler. It is true between game start and fade-out or
    /// finish, and only if the pause button was visible at that moment.
    /// </summary>
    private bool pauseEnabled;

    protected virtual void OnEnable()
    {
        AndroidBackButtonManager.AddHandler(this);
    }

    protected virtual void OnDisable()
    {
        AndroidBackButtonManager.RemoveHandler(this);
    }

    /// <summary>
    /// Reports the back press as handled even when OnPause declines to open the modal because
    /// pausing is disabled.
    /// </summary>
    public bool OnBackButton()
    {
        OnPause();
        return true;
    }

    [SimEventHandler]
    public IEnumerator Animate(GameStartEvent ev)
    {
        EnablePauseButtonHandler(true);

        // When there is a fader to show, it either starts fully opaque white and fades out over
        // the configured ticks, or is hidden at once when that tick count is zero.
        if (fader.activeInHierarchy)
        {
            if (B.battleSettings.switchSegmentFadeInTicks != 0)
            {
                var color = Color.white;
                color.a = 1;
                fader.GetComponent<CanvasRenderer>().SetColor(color);
                // Waits one frame so the opaque colour is shown before the fade tween starts.
                yield return null;
                fader.DOFade(0, TickHelpers.TicksToAnimationTime(B.battleSettings.switchSegmentFadeInTicks));
            }
            else
            {
                fader.SetActive(false);
            }
        }
    }
    
    [SimEventHandler]
    public IEnumerator Animate(AnimateBattleFieldFadeOut ev)
    {
        EnablePauseButtonHandler(false);

        // Reactivates the fader at zero alpha and tweens it to opaque over ev.time. The coroutine
        // returns at once and does not wait for the tween.
        fader.SetActive(true);
        var color = Color.white;
        color.a = 0;
        fader.GetComponent<CanvasRenderer>().SetColor(color);
        fader.DOFade(1, ev.time);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(FightEvent ev)
    {
        UpdateBattleTime(ev.battleTimeInSeconds);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(BattleTimeLeftEvent ev)
    {
        UpdateBattleTime(ev.timeLeftInSeconds);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(CoinsRewardEvent ev)
    {
        moneyCount.text = ev.totalCoins.ToString();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(RewardEvent ev)
    {
        tropheyCount.text = ev.count.ToString();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(BattleFinishEvent ev)
    {
        EnablePauseButtonHandler(false);
        fightPanel.OnBattleFinished();
        yield break;
    }

    /// <summary>
    /// Defaults the clock to the regular battle text and passes the battle on to the fight panel
    /// before any early return. With no battleInfo, the stage label and panels are left untouched.
    /// </summary>
    public void Init(BattleFieldBattle battle)
    {
        time = battleTime;
        fightPanel.SetCurrentBattle(battle);
        
        if (battle.battleInfo == null)
        {
            return;
        }

        // Arena battles get a replay or battle ribbon, swap the regular panel for the arena one,
        // and fill the attacker and defender plates only when that side's info is present.
        if (battle.battleInfo.Type == BattleType.kArena)
        {
            ribbonObj.SetActive(true);
            ribbonText.text = battle.IsReplay
                ? LC.T("game_panel_replay_title")
                : LC.T("game_panel_battle_title");
            
            battleObj.SetActive(false);
            arenaBattleObj.SetActive(true);
            
            if (battle.battleInfo.Context.ArenaBattleContext.Attacker != null)
            {
                arenaBattleAttacker.playerInfo = battle.battleInfo.Context.ArenaBattleContext.Attacker;
            }
            
            if (battle.battleInfo.Context.ArenaBattleContext.Defender != null)
            {
                arenaBattleDefender.playerInfo = battle.battleInfo.Context.ArenaBattleContext.Defender;
            }
            
            time = arenaBattleTime;
        }

        switch (battle.battleInfo.Type)
        {
            case BattleType.kCampaign:
                // Shows the wave count 1-based against a fixed total of 3. For example,
                // CurrentWave 0 shows "1/3".
                stage.text = string.Format("{0}/{1}", battle.battleInfo.Context.CampaignContext.CurrentWave + 1, 3);
                break;
            case BattleType.kTest:
                stage.text = "Test battle";
                break;
            case BattleType.kArena:
                stage.text = "Arena battle";
                break;
            case BattleType.kCrusade:
                stage.text = String.Empty;
                break;
            case BattleType.kChallenge:
                // Infinite challenge battles show no wave counter.
                if (battle.battleInfo.IsInfiniteBattle)
                {
                    stage.text = String.Empty;
                }
                else
                {
                    stage.text = string.Format("{0}/{1}", battle.battleInfo.Context.ChallengeBattleContext.CurrentWave + 1, 3);
                }
                break;
            default:
                stage.text = "Unknown battle type";
                break;
        }
    }

    private void UpdateBattleTime(double battleTime)
    {
        // Shows only the minutes and seconds components. For example, 3725 seconds is 1 h 2 min 5
        // s, which displays as "02:05".
        TimeSpan ts = TimeSpan.FromSeconds(battleTime);
        time.text = string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
    }

    public void ShowPauseButton(bool show)
    {
        pauseButton.gameObject.SetActive(show);
    }

    public void EnablePauseButtonHandler(bool enable)
    {
        // The flag is fixed at call time. Showing the button later through ShowPauseButton does
        // not enable pausing until this is called again.
        pauseEnabled = enable && pauseButton.gameObject.activeInHierarchy;
        
        // Switches only the listeners assigned in the inspector between runtime-on and off.
        // Listeners added from code are not affected.
        for (int i = 0; i < pauseButton.onClick.GetPersistentEventCount(); ++i)
        {
            pauseButton.onClick.SetPersistentListenerState(i, enable ? UnityEventCallState.RuntimeOnly : UnityEventCallState.Off);
        }
    }

    public void OnPause()
    {
        if (!pauseEnabled)
        {
            return;
        }
        
        // The pause modal freezes time when it is created. Quitting reports a retreat and then
        // lets the fight panel clean up and restore the time scale.
        var pause = Scene.Instantiate(pausePrefab);
        pause.onQuitAction = () =>
        {
            R.battleController.OnBattleRetreat();

            fightPanel.OnBattleFinished();
        };

        // The win and lose buttons of the modal reach OnFinishBattle only when cheats are enabled.
        if (CheatManager.Enabled)
        {
            pause.onFinishAction = OnFinishBattle;
        }
    }

    private void OnFinishBattle(bool win)
    {
        if (!CheatManager.Enabled)
        {
            return;
        }

        var events = new List<BattleEvent>();

        foreach (var card in PlayerSimContext.cards)
        {
            // A win targets every enemy card and a loss targets every player card. Each target
            // damages itself.
            if (card.Value.battleCard.IsEnemy && win || !card.Value.battleCard.IsEnemy && !win)
            {
                // Deals five times the current HP as both physical and magic damage, truncated to
                // int. For example, Hp 120 gives 600 of each.
                events.Add(new DamageEvent { targetCardId = card.Key, phys = (int)(card.Value.battleCard.Hp * 5), magic = (int)(card.Value.battleCard.Hp * 5), performerCardId = card.Key});
            }
        }

        // Sends all the damage events to the battle player as one batch.
        fightPanel.battlePlayer.InjectBattleEvents(events.ToArray());
    }
}
