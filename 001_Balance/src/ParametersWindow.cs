/*
 * Settings window that, on start, shows the current audio volumes and mute states, lays out
 * notification toggles in pairs, and binds the graphics-quality and server toggles to confirmation
 * prompts. Audio changes go straight to the music and sound managers. A confirmed quality change
 * is applied at once but saved only when the window closes. A confirmed server change stores the
 * new address, resets the access token and restarts the game. The window also compares the device
 * time zone with the profile's, offers to change it, and opens the blacklist window.
 */
using Balance;
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol;


public class ParametersWindow : ControlModal
{
    [SerializeField]
    protected WindowYesNo timeZoneWindowPrefab;
    [SerializeField]
    protected BlacklistWindow blacklistWindowPrefab;

    //Music & Sound Settings.
    [SerializeField]
    protected Slider soundSlider;
    [SerializeField]
    protected Slider musicSlider;
    [SerializeField]
    protected Image mutedMusic;
    [SerializeField]
    protected Image mutedSound;

    //Notifications settings.    
    [SerializeField]
    protected NotificationsPairPlate notificationsPlate;

    //Graphics settings.
    private bool changeQualitySettings;
    [SerializeField]
    protected Transform qualityLayout;
    [SerializeField]
    protected Toggle[] graphicsQuality;
    [SerializeField]
    protected Toggle powerSaveModeToggle;
    /// <summary>
    /// Power-save state when the window opened; a toggle that differs from it needs a restart
    /// notice.
    /// </summary>
    private bool powerSaveModeStateAtStart;

    //Server settings.
    [SerializeField]
    protected Transform serverLayout;
    [SerializeField]
    protected Toggle[] servers;

    protected void Start()
    {
        musicSlider.value = SingletonComponent<MusicManager>.Instance.Volume;
        mutedMusic.SetActive(SingletonComponent<MusicManager>.Instance.Mute);
        soundSlider.value = SingletonComponent<SoundManager>.Instance.Volume;
        mutedSound.SetActive(SingletonComponent<SoundManager>.Instance.Mute);

        // The left flag carries over into the server loop below, so server notifications keep
        // filling a pair that the local ones left half-full. For example, three local entries give
        // the pairs (L1, L2) and (L3, S1).
        bool left = true;
        NotificationsPairPlate plate = null;
        foreach(var notification in R.profile.LocalNotifications.Notifications)
        {
            if(left)
            {
                plate = Instantiate(notificationsPlate);
                plate.transform.SetParent(notificationsPlate.transform.parent, false);
                plate.SetActive(true);
                left = false;
                plate.SetLeftPlate(notification);
            }
            else
            {
                plate.SetRightPlate(notification);
                left = true;
            }
        }

        foreach (var notification in R.profile.ServerNotifications.Notifications)
        {
            if(left)
            {
                plate = Instantiate(notificationsPlate);
                plate.transform.SetParent(notificationsPlate.transform.parent, false);
                plate.SetActive(true);
                left = false;
                plate.SetLeftPlate(notification);
            }
            else
            {
                plate.SetRightPlate(notification);
                left = true;
            }
        }

        //Graphics.
        for (int i = 0; i < graphicsQuality.Length; i++)
        {
            // The toggles run in reverse quality order: with three toggles, toggle 0 is level 2
            // and toggle 2 is level 0.
            graphicsQuality[i].isOn = graphicsQuality.Length-1-i == QualitySettings.GetQualityLevel();
        }
        for(int i = 0; i < graphicsQuality.Length; i++)
        {
            // Copied on each pass so each listener keeps its own level.
            int qLevel = graphicsQuality.Length - 1 - i;
            graphicsQuality[i].onValueChanged.AddListener(delegate(bool res)
            {
                // A prompt appears only when a toggle turns on for a level other than the current
                // one; toggles turning off are ignored.
                if(res && QualitySettings.GetQualityLevel() != qLevel)
                {
                    // Levels the quality modes report as not safe get a warning text instead of
                    // the plain confirmation.
                    var text = (!SingletonScriptableObject<QualityModes>.Instance.IsQualityLevelSafeToUse(qLevel))
                        ? LC.T("change_quality_warning_message")
                        : LC.T("change_quality_confirmation_message");

                    MessageBox.ShowConfirmMessage
                    (
                        text,
                            () =>
                            {
                                QualitySettings.SetQualityLevel(qLevel, true);
                                changeQualitySettings = true;
                            },
                        () =>
                        {
                            // Cancel turns the toggle of the level still in effect back on,
                            // undoing the user's pick.
                            graphicsQuality[graphicsQuality.Length - 1 - QualitySettings.GetQualityLevel()].isOn = true;
                        }
                    );
                }
            });
        }
        qualityLayout.SetAsLastSibling();

        powerSaveModeStateAtStart = SingletonScriptableObject<QualityModes>.Instance.IsPowerSaveMode;
        powerSaveModeToggle.isOn = powerSaveModeStateAtStart;

        //Server.
        var serverUrl = Singleton<ServerUrlAccessor>.Instance.ServerUrl;
        // Stays 0 if no configured address matches the current one, so cancel then re-selects the
        // first server.
        int serverOnIndex = 0;

        for(int i = 0; i < servers.Length; i++)
        {
            if(i < B.gameSettings.serverUrls.urls.Length)
            {
                var url = B.gameSettings.serverUrls.urls[i];
                servers[i].isOn = url.url == serverUrl;
                if(servers[i].isOn)
                {
                    serverOnIndex = i;
                }
            }
        }

        for(int i = 0; i < servers.Length; i++)
        {
            // Toggles beyond the configured address list are hidden and get no listener.
            if(i >= B.gameSettings.serverUrls.urls.Length)
            {
                servers[i].SetActive(false);
                continue;
            }

            int index = i;
            var url = B.gameSettings.serverUrls.urls[i];
            var server = servers[i];
            server.GetComponentInChildren<Text>().text = LC.T(url.caption);
            server.onValueChanged.AddListener(delegate(bool res)
                {
                    // Compares against the address read at Start; picking the server already in
                    // use does nothing.
                    if(res && serverUrl != url.url)
                    {
                        MessageBox.ShowConfirmMessage
                        (
                            LC.T("options_server_confimation"),
                            () =>
                            {
                                Singleton<ServerUrlAccessor>.Instance.ServerUrl = url.url;
                                AccessTokenAccessor.Instance.Reset();
                                GameApp.Instance.Restart();
                            },
                            () =>
                            {
                                servers[serverOnIndex].isOn = true;
                            }
                        );
                    }
                }
            );
        }

        serverLayout.SetAsLastSibling();
    }

    public void ShowTimeZoneParameters()
    {
        var localTimeUtc = System.TimeZone.CurrentTimeZone.ToUniversalTime(System.DateTime.Now);
        var currentOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);

        // Hours are truncated toward zero and minutes come from the offset; +5:30 gives "+5:30".
        // The hour format shows a "+" sign for positive hours, "-" for negative and "0" for zero.
        long currentOffsetHr = (long)currentOffset.TotalHours;
        long currentOffsetMin = currentOffset.Minutes;
        string currentOffsetText = string.Format("{0}:{1:00}", currentOffsetHr.ToString("+#;-#;0"), currentOffsetMin);

        // The profile offset is in seconds. When it equals the device offset, a tooltip confirms
        // it and nothing else happens.
        if(currentOffset.TotalSeconds == R.profile.TimeZone.Offset)
        {
            GlobalTextTooltip.Show(LC.T("window_time_zone_valid", currentOffsetText));
            return;
        }

        // ManualSetTimestampUtc is a Unix timestamp; a change is refused until the restoration
        // period has passed since then.
        var sinceLastChange = R.time.TrustedTimeUtc - DateTimeExtensions.ToDateTimeFromUnixTimestamp(R.profile.TimeZone.ManualSetTimestampUtc);
        if(sinceLastChange < B.gameSettings.timeZone.restorationPeriod.timeSpan)
        {
            var restTimeSpan = B.gameSettings.timeZone.restorationPeriod.timeSpan - sinceLastChange;
            // Remaining days are truncated and then one is added: 36 hours left is 1.5 days, shown
            // as 2.
            GlobalTextTooltip.Show(LC.T("time_zone_change_disabled_message", (int)restTimeSpan.TotalDays + 1));
            return;
        }

        // Converts the stored seconds: 19800 gives 5 hours and 30 minutes.
        long offsetHr = R.profile.TimeZone.Offset / 3600;
        long offsetMin = (R.profile.TimeZone.Offset % 3600) / 60;
        string offsetText = string.Format("{0}:{1:00}", offsetHr.ToString("+#;-#;0"), offsetMin);

        var msgBox = new MessageBox.YesNo();
        msgBox.messageText = LC.T("window_time_zone_message", offsetText, currentOffsetText);
        msgBox.confirmAction = () =>
        {
            // The coroutine runs on this window's MonoBehaviour, so it stops if the window is
            // destroyed.
            StartCoroutine(R.services.SetTimeZone());
        };

        var instance = Instantiate(timeZoneWindowPrefab);
        instance.Init(msgBox);
    }

    protected override void DoClose()
    {
        base.DoClose();
        // Saves only when a quality change was confirmed in this window.
        if(changeQualitySettings)
        {
            SingletonScriptableObject<QualityModes>.Instance.SaveQualityLevel(QualitySettings.GetQualityLevel());
        }
    }


    public void SwitchMusicMute()
    {
        // Flips the mute state and shows the muted icon while it is muted.
        SingletonComponent<MusicManager>.Instance.Mute = !SingletonComponent<MusicManager>.Instance.Mute;
        mutedMusic.SetActive(SingletonComponent<MusicManager>.Instance.Mute);
    }

    public void SwitchSoundMute()
    {
        SingletonComponent<SoundManager>.Instance.Mute = !SingletonComponent<SoundManager>.Instance.Mute;
        mutedSound.SetActive(SingletonComponent<SoundManager>.Instance.Mute);
    }

    public void MusicVolumeChanged()
    {
        SingletonComponent<MusicManager>.Instance.Volume = musicSlider.value;
    }

    public void SoundVolumeChanged()
    {
        SingletonComponent<SoundManager>.Instance.Volume = soundSlider.value;
    }

    public void ShowBlacklist()
    {
        // The blacklist window builds its own content in its Start.
        var blacklist = Instantiate(blacklistWindowPrefab);
    }

    public void SwitchPowerSaveMode(bool enable)
    {
        SingletonScriptableObject<QualityModes>.Instance.SavePowerSaveMode(enable);
        // The choice is saved immediately. The restart notice appears only when the choice differs
        // from the state at opening, so switching back shows nothing.
        if(enable != powerSaveModeStateAtStart)
        {
            MessageBox.ShowMessage(LC.T("to_apply_changes_application_restart_is_required"), () => { });
        }
    }
}
