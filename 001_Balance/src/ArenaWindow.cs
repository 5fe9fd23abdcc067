/*
 * Runs the arena screen. It makes sure the player has a name and a defenders squad, shows that
 * squad, fetches rivals from the server and builds one plate per rival; each plate's fight button
 * either starts a battle or offers a paid timer reset or attempts restore. Refresh is the central
 * redraw: it shows the attempts count, picks which of the refresh, restore and reset buttons is
 * visible, and starts one of two half-second repeating timers after cancelling any earlier one.
 * Those timers call Refresh again once an attempt becomes available or the daily reset time
 * passes, so the window changes state without user input. Rival refreshes wait for a blocking
 * session sync before requesting rivals, and a fight handler does nothing if its rival message has
 * left the message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using NetworkProtocol.Quests;
using NetworkProtocol.Rivals;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;

public class ArenaWindow : ControlModal
{
    #region Inspector

    [SerializeField] protected SquadPlate playerSquad;
    [SerializeField] protected Button playerSquadSetup;
    [SerializeField] protected Button  refreshRivalsButton;
    [SerializeField] protected Button  restoreAttemptsButton;
    [SerializeField] protected Button  resetTimerButton;
    [SerializeField] protected GameObject rivalsContent;
    [SerializeField] protected NotificationIcon replaysNotification;

    [SerializeField] protected ArenaRivalPlate arenaRivalPlatePrefab;

    [SerializeField] Text place;
    [SerializeField] Text chanceLeft;
    [SerializeField] Text remainTime;
    [SerializeField] GameObject timer;
    [SerializeField] GameObject price;
    [SerializeField] Text timerText;
    [SerializeField] Text resetTimerPrice;

    #endregion

    /// <summary>
    /// Unix timestamp of the last daily attempts reset; 0 means unknown, and UpdateResetTimer works
    /// it out again on its next call.
    /// </summary>
    private long resetChancesTimestamp;

    /// <summary>
    /// True when any stored arena battle log message has an id above the last seen replay id and is
    /// not one in which the player was attacking.
    /// </summary>
    public static bool HasUnseenReplays()
    {
        return R.messageBox.GetAll<ArenaBattleLogClientMessage>().Find(
                   m => (m.Id > R.profile.Multiplayer.Arena.LastSeenReplayMessageId) && !m.m.IsAttacking) != null;
    }

    #region MonoBehaviour

    protected override void Awake()
    {
        base.Awake();
        // Clones start inactive and are switched on in OnArenaRivalsClientMessage; the loops over
        // rivalsContent only act on active children.
        arenaRivalPlatePrefab.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs as a coroutine: with no player name it opens the name editor and yields every frame
    /// until a name is confirmed.
    /// </summary>
    IEnumerator Start()
    {
        if (String.IsNullOrEmpty(R.profile.PlayerInfo.Name))
        {
            bool isOk = false;

            EditNameWindow window = Scene.Instantiate(B.resources.windows.inputPlayerNamePrefab);
            // The first callback sets the flag that ends the wait loop; the second closes the
            // arena window instead.
            window.Init(name => isOk = true, () => Close());

            while (!isOk)
                yield return null;
        }

        // Create arena defenders squad if it not exist
        if (R.profile.Multiplayer.Arena.CurrentDefendersSquad == null ||
            R.profile.Multiplayer.Arena.CurrentDefendersSquad.Count == 0)
        {
            // Default defenders are the five strongest deck cards by power, or fewer if the deck
            // is smaller: powers 10, 40, 25 sort to 40, 25, 10 and all three are taken.
            List<CardInstance> squad =
                new List<CardInstance>(R.profile.Deck.Cards);
            // Subtracting x from y sorts by descending power.
            squad.Sort((x, y) => y.stats.power - x.stats.power);
            List<int> squadNetworkIds = new List<int>();
            int count = 0;
            foreach (CardInstance card in squad)
            {
                squadNetworkIds.Add(card.NetworkId);

                count++;
                if (count >= 5)
                    break;
            }
            
            R.services.progressService.SetArenaDefendersSquad(squadNetworkIds);
        }

        // Defenders are drawn and rivals requested only after a squad exists.
        RefreshPlayerSquad();
        RefreshRivals();
    }

    void OnEnable()
    {
        Refresh();
    }

    protected override void OnFocus()
    {
        Refresh();
    }

    #endregion

    public void ShowHelp()
    {
        B.resources.windows.helpWindow.asset.BordelHelp();
    }

    #region Refresher

    public void Refresh()
    {
        chanceLeft.text =
            string.Format("{0}/{1}",
                          R.profile.Multiplayer.Arena.AttemptsLeft,
                          B.gameSettings.arena.maxAttemps);

        // Stops any timer started by an earlier Refresh so only one repeats; the timers call
        // Refresh themselves, so without this each call would stack another invoke.
        CancelInvoke();

        // Timer and rivals refresh logic
        if (R.profile.Multiplayer.Arena.IsAttemptAvailable)
        {
            // With an attempt available, only the rivals refresh button is shown and no countdown
            // runs.
            restoreAttemptsButton.SetActive(false);
            resetTimerButton     .SetActive(false);
            timer.SetActive(false);
            price.SetActive(false);
            refreshRivalsButton.SetActive(true);
        }
        else
        {
            refreshRivalsButton.SetActive(false);
            // Attempts remain but are on cooldown, so show the refill countdown and the paid
            // reset; otherwise all attempts are used, so count down to the daily reset and offer a
            // restore.
            if (R.profile.Multiplayer.Arena.AttemptsLeft > 0)
            {
                // A zero delay fills the countdown text at once instead of half a second later.
                InvokeRepeating("UpdateTimer", 0, 0.5f);

                restoreAttemptsButton.SetActive(false);
                timer.SetActive(true);
                price.SetActive(true);
                resetTimerButton     .SetActive(true);
                timerText.text = LC.T("time");
            }
            else
            {
                remainTime.text = string.Empty;
                resetChancesTimestamp = 0; // Will be recalculated in UpdateResetTimer

                InvokeRepeating("UpdateResetTimer", 0.0f, 0.5f);

                resetTimerButton     .SetActive(false);
                timer.SetActive(true);
                price.SetActive(true);
                restoreAttemptsButton.SetActive(true);
                timerText.text = LC.T("free_chances_after_arena");
            }

            // The reset timer price is shown in both waiting states.
            resetTimerPrice.text = StoreWindow.FormatPrice(B.gameSettings.arena.resetTimerPrice);
        }

        // Notification refresh
        replaysNotification.Active = HasUnseenReplays();
    }

    /// <summary>
    /// Shows minutes and seconds only, so hours are not displayed: 1h 5m 3s shows as "5:03".
    /// </summary>
    void UpdateTimer()
    {
        TimeSpan t = R.profile.Multiplayer.Arena.TimeUntilNextRefill;
        remainTime.text = String.Format("{0}:{1:00}", t.Minutes, t.Seconds);

        if (R.profile.Multiplayer.Arena.IsAttemptAvailable)
        {
            // Refresh cancels this repeating invoke and switches to the available layout.
            Refresh(); // Allow searching rivals right now
        }
    }

    /// <summary>
    /// Counts down to one day after the last reset.
    /// </summary>
    void UpdateResetTimer()
    {
        // Try to get last reset timestamp at first function call
        if (resetChancesTimestamp == 0)
        {
            // Last event before window opening
            string eventName = "arenaDailyResetEvent";
            EventTimestampInstance e = R.profile.Quests.Events.Find((x) => (x.Name == eventName));
            if (e == null)
            {
                // With no recorded reset event, the last reset is taken as the latest past
                // occurrence of the configured hour: with hour 4, at 02:00 that is yesterday
                // 04:00, at 10:00 it is today 04:00.
                TimeSpan resetHour = TimeSpan.FromHours(B.gameSettings.timeZone.arenaResetHour).TimeOfDay();
                if (R.time.TrustedTime.TimeOfDay < resetHour)
                    resetChancesTimestamp = (R.time.TrustedTime.Date - TimeSpan.FromDays(1) + resetHour).ToUnixTimestamp();
                else
                    resetChancesTimestamp = (R.time.TrustedTime.Date + resetHour).ToUnixTimestamp();
            }
            else
                resetChancesTimestamp = e.Timestamp;
        }

        // A reset at 04:00 today gives a next reset at 04:00 tomorrow.
        DateTime resetDateTime = resetChancesTimestamp.ToDateTimeFromUnixTimestamp() + TimeSpan.FromDays(1);
        if (resetDateTime <= R.time.TrustedTime) // Reset attempts locally
        {
            // Refresh redraws from the profile and, if no attempts are left, restarts this timer
            // with the timestamp cleared.
            Refresh();
        }
        else
        {
            TimeSpan timeDifference = resetDateTime - R.time.TrustedTime;
            // TotalHours is cast to int so spans over a day keep full hours: 25h 3m 9s shows
            // "25:03:09".
            remainTime.text = String.Format("{0}:{1:00}:{2:00}", (int)timeDifference.TotalHours,
                                            timeDifference.Minutes, timeDifference.Seconds);
        }
    }

    #endregion

    #region Player squad

    /// <summary>
    /// When initialSelect is true, rivals are fetched again after the squad is chosen.
    /// </summary>
    public void OpenSelectPlayerSquadWindow(bool initialSelect)
    {
        SquadSelectWindow selectSquadWindow = Scene.Instantiate(B.resources.windows.squadSelectWindowPrefab);
        selectSquadWindow.Init(R.profile.Deck, R.profile.Multiplayer.Arena.CurrentDefendersSquad,
                               SquadSelectWindow.Options.SelectButton);
        selectSquadWindow.SetTitleText(LC.T("squad_window_select_arena_defenders"));
        selectSquadWindow.onSquadSelect += delegate(List<int> squad)
            {
                R.services.progressService.SetArenaDefendersSquad(squad);

                RefreshPlayerSquad();

                if (initialSelect)
                {
                    RefreshRivals();
                }
            };
    }

    void RefreshPlayerSquad()
    {
        Deck squadDeck = R.profile.Deck.GenerateDeckByNetworkIds(R.profile.Multiplayer.Arena.CurrentDefendersSquad);
        squadDeck.States = null;
        playerSquad.Init(squadDeck);
    }

    #endregion

    public void RefreshRivals()
    {
        StartCoroutine(RefreshRivalsRoutine());
    }

    private IEnumerator RefreshRivalsRoutine()
    {
        // The refresh button and the fight buttons of current plates are disabled while the
        // request runs; the success callback re-enables the button and replaces the plates.
        refreshRivalsButton.interactable = false;
        foreach (Transform rivalPlateObj in rivalsContent.transform)
        {
            if (rivalPlateObj.gameObject.activeSelf)
                rivalPlateObj.gameObject.GetComponent<ArenaRivalPlate>().fightInteractible = false;
        }

        // Syncing first means the rivals request is sent after the session data is up to date.
        yield return R.sessionController.SyncBlocking(); // Fix - refreshing data race

        R.server.multiplayerService.
            getArenaRivals(R.session).
            OnSuccess += delegate(List<MessageToClient> nm)
            {
                // The message is stored before the check on this, so it is kept even if the window
                // was destroyed meanwhile; Unity's object comparison makes this false after
                // destruction.
                R.messageBox.AddEnsure<ArenaRivalsClientMessage>(nm);
                if (this)
                {
                    refreshRivalsButton.interactable = true;

                    MessageToClient<ArenaRivalsClientMessage> arenaRivals =
                        R.messageBox.GetLatest<ArenaRivalsClientMessage>(true);

                    OnArenaRivalsClientMessage(arenaRivals);
                }
            };
    }

    private void OnArenaRivalsClientMessage(MessageToClient<ArenaRivalsClientMessage> arenaRivals)
    {
        // Destroy old rival plates
        foreach (Transform plateObj in rivalsContent.transform)
        {
            // Only active children are destroyed, so inactive ones stay; Destroy takes effect at
            // the end of the frame.
            if (plateObj.gameObject.activeSelf)
                Destroy(plateObj.gameObject);
        }

        int  rivalIdx = 0;
        foreach (ArenaRival rival in arenaRivals.m.Rivals)
        {
            // A per-iteration copy, so each fight closure keeps its own rival index while rivalIdx
            // keeps counting.
            int currentRivalIdx = rivalIdx++;
            ArenaRivalPlate plate = Scene.Instantiate(arenaRivalPlatePrefab);
            plate.gameObject.SetActive(true);
            plate.Init(rival);
            plate.gameObject.SetParent(rivalsContent);
            plate.onFight += () =>
            {
                if (!R.profile.Multiplayer.Arena.IsAttemptAvailable) // Timer not expired
                {
                    // Fighting during a cooldown leads to the paid reset, and fighting with no
                    // attempts left leads to the restore offer.
                    if (R.profile.Multiplayer.Arena.AttemptsLeft > 0)
                    {
                        ResetTimer();
                    }
                    else
                    {
                        RestoreAttempts();
                    }
                }
                else
                {
                    if (!R.messageBox.Has(arenaRivals.Id))
                        return; // Stale rival list

                    // The squad picker is preselected with the last battle squad, or the defenders
                    // if there is none.
                    SquadSelectWindow window = Scene.Instantiate(B.resources.windows.squadSelectWindowPrefab);
                    window.Init(R.profile.Deck,
                                R.profile.Multiplayer.Arena.LastBattleSquad ?? R.profile.Multiplayer.Arena.CurrentDefendersSquad
                                , SquadSelectWindow.Options.None);
                    window.onSquadSelect += (squad) =>
                    {
                        // The battle gets the whole rivals message plus this plate's index into
                        // its list.
                        R.battleController.StartArenaBattle(squad, arenaRivals, currentRivalIdx);
                    };
                }
            };
        }

        // Rank comes from the same message that built the plates.
        place.text = arenaRivals.m.Rank.ToString();
    }
    #region Actions

    public void ResetTimer()
    {
        // VIP settings are looked up by the player's status; without the skip perk, a higher VIP
        // status is offered instead.
        if (B.gameSettings.vip[R.profile.VipStatus].skipArenaWaitTime)
        {
            MessageBox.ShowConfirmMessage(
                LC.T("reset_arena_timer", B.gameSettings.arena.resetTimerPrice.Amount),
                () => // Confirmed
                {
                    // Currency is checked only after confirmation, and Refresh then redraws with
                    // the new attempt state.
                    if (StoreWindow.CheckHasEnoughCurrency(B.gameSettings.arena.resetTimerPrice))
                    {
                        R.services.progressService.ResetArenaTimer();
                        Refresh();
                    }
                },
                () => // Canceled
                {
                    // Close nothing
                });
        }
        else
        {
            VipStatusOffers.OfferHigherVipStatusIfAvailable(
                b => b.skipArenaWaitTime, false);
        }
    }

    public void RestoreAttempts()
    {
        // Restores are limited by how many resets were already done, compared with the allowance
        // of the current VIP status.
        if (R.profile.Multiplayer.Arena.ResetAttempts < B.gameSettings.vip[R.profile.VipStatus].resetArenaAttemptsTimes)
        {
            MessageBox.ShowConfirmMessage(
                LC.T("restore_arena_attempts", B.gameSettings.arena.restoreAttemptsPrice.Amount),
                () => // Confirmed
                {
                    if (StoreWindow.CheckHasEnoughCurrency(B.gameSettings.arena.restoreAttemptsPrice))
                    {
                        R.services.progressService.RestoreArenaAttempts();
                        Refresh();
                    }
                },
                () => // Canceled
                {
                // Close nothing
                });
        }
        else // No attempls left for current vip status
        {
            VipStatusOffers.OfferHigherVipStatusIfAvailable(
                b => b.resetArenaAttemptsTimes > R.profile.Multiplayer.Arena.ResetAttempts // Higher stage has more reset attempts
                     , (B.gameSettings.vip[R.profile.VipStatus].resetArenaAttemptsTimes > 0)); // Lower status has nonzero
                                                                                               // reset chances to restore
        }
    }

    public void Shop()
    {
        ShopWindow window = Scene.Instantiate(B.resources.windows.shopWindow);
        window.Init(R.services.Profile.Shops.Arena);
    }

    public void Rating()
    {
        LeaderboardWindow.Show((LeaderboardWindow)B.resources.windows.leaderboardWindow);
    }

    public void Repeat()
    {
        Scene.Instantiate(B.resources.windows.replayWindow);
    }

    #endregion

    #region SettingsButtons

    /// <summary>
    /// Rivals are fetched again whenever the scene is enabled again.
    /// </summary>
    public void OnSceneEnable()
    {
        RefreshRivals();
    }

    public void OnCheatReset()
    {
        R.services.cheatService.ResetArena();
    }

    #endregion
}
