/*
 * Profile window that shows the player's avatar, name, VIP status, level and progress texts, opens
 * the avatar, name, options and support windows, and connects or disconnects social network
 * accounts. The profile texts refresh on start and whenever the session controller reports a
 * profile update while the window is enabled. Connecting logs in to the network, gets a social
 * token and asks the server to link it to the current session. Depending on the reply, it either
 * refreshes the buttons or opens a window to load the linked profile. Social button visibility is
 * recomputed on start, on focus and after a disconnect.
 */
using System.Collections;
using NetworkProtocol;
using NetworkProtocol.Server;
using Thrift.Unity;
using UnityEngine;
using UnityEngine.UI;
using SocialNetworks;
using static NetworkProtocol.Server.Social.SocialTokenExt;

public class ProfileWindow: ControlModal
{
    class LogSocial : LogModule<LogModuleConfigs.Social>
    {
    }

    [SerializeField]
    protected Image playerIcon;
    [SerializeField]
    protected Text playerName;
    [SerializeField]
    protected Text vip;
    [SerializeField]
    protected Text level;
    [SerializeField]
    protected Text[] playerProgressInfo;
    /// <summary>
    /// Pairs a social network with its connect and disconnect button objects; exactly one of the
    /// two is shown, depending on the login state.
    /// </summary>
    [System.Serializable]
    public class SocialButtonsConfig
    {
        public SocialNetworkType socialNetworkType;
        public GameObject connectButtonObject;
        public GameObject disconnectButtonObject;
    }
    [SerializeField]
    protected SocialButtonsConfig[] socialButtonsConfigs;

    protected void Start()
    {
        this.OnProfileUpdated(R.profile);
        this.UpdatePlayerSettings();
        this.RefreshSocialButtons();
    }

    void OnEnable()
    {
        // The session controller may be absent, so the listener is attached only when it exists.
        // It is removed on disable, so a disabled window gets no updates.
        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated += OnProfileUpdated;
        }
    }

    void OnDisable()
    {
        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated -= OnProfileUpdated;
        }
    }

    protected override void OnFocus()
    {
        base.OnFocus();
        // Re-reads the social login state each time the window regains focus.
        RefreshSocialButtons();
    }

    private void OnProfileUpdated(PlayerProfile player)
    {
        playerIcon.sprite = B.resources.GetPlayerIcon(player.PlayerInfo.AvatarId);
        playerName.text = player.PlayerInfo.Name;
        vip.text = LC.T("game_panel_vip", player.VipStatus.Status);
        level.text = LC.T("game_panel_level", player.Level);
        // playerProgressInfo needs at least five entries: entries 0 to 2 are filled here, and
        // entries 3 and 4 in UpdatePlayerSettings.
        playerProgressInfo[0].text = LC.T("squad_level_text", player.Level);
        // Experience is shown against the value the level table gives for the current level.
        playerProgressInfo[1].text = LC.T("squad_exp_text", player.Experience, B.gameSettings.teamExpByLevel.GetExperience(player.Level));
        playerProgressInfo[2].text = LC.T("hero_max_level_text", B.gameSettings.cardSettings.maxHeroLevel(player.Level));
    }

    private void UpdatePlayerSettings()
    {
        playerProgressInfo[3].text = LC.T("account_id_text", R.playerUuid);
        playerProgressInfo[4].text = LC.T("max_squad_level_text", B.gameSettings.maxTeamLevel);
    }

    public void CheatAddExp()
    {
        if(CheatManager.Enabled)
        {
            // Adds a quarter of the current level's experience value; for example, 400 gives 100.
            // Does nothing unless cheats are enabled.
            R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level) / 4);
        }
    }

    public void OnChangeAvatar()
    {
        SelectAvatarWindow instance = (SelectAvatarWindow)Instantiate(B.resources.windows.selectAvatarWindowPrefab);
    }

    public void OnChangePlayerName()
    {
        var instance = (EditNameWindow)Instantiate(B.resources.windows.inputPlayerNamePrefab);
        // Init with no arguments, so the new name is only sent to the progress service, with no
        // extra callbacks.
        instance.Init();
    }

    public void OnOptions()
    {
        var instance = (ParametersWindow)Instantiate(B.resources.windows.parametersWindowPrefab);
    }

    public void OnSupport()
    {
        var instance = (SupportWindow)Instantiate(B.resources.windows.supportWindowPrefab);
    }

    public void OnGooglePlusButton()
    {
        // The same button toggles: when logged out it starts the connect flow, and when logged in
        // it disconnects.
        bool loggedIn = SocialManager.Instance.IsLoggedIn(SocialNetworkType.GooglePlus);
        if (!loggedIn)
        {
            StartCoroutine(OnSocialConnectRoutine(SocialNetworkType.GooglePlus));
        }
        else
        {
            StartCoroutine(OnSocialDisconnectRoutine(SocialNetworkType.GooglePlus));
        }
    }

    public void OnFacebookButton()
    {
        bool loggedIn = SocialManager.Instance.IsLoggedIn(SocialNetworkType.Facebook);
        if (!loggedIn)
        {
            StartCoroutine(OnSocialConnectRoutine(SocialNetworkType.Facebook));
        }
        else
        {
            StartCoroutine(OnSocialDisconnectRoutine(SocialNetworkType.Facebook));
        }
    }

    IEnumerator OnSocialConnectRoutine(SocialNetworkType socialNetworkType)
    {
        // The UI stays locked through login, token fetch and the link call; each early exit before
        // the link call unlocks it itself.
        R.sessionController.LockUI();
        Ref<bool> socialLoginSuccess;
        // Login reports success through the Ref out-parameter, which is filled by the time the
        // yielded routine finishes.
        yield return SocialManager.Instance.Login(socialNetworkType, out socialLoginSuccess, true);
        if (!socialLoginSuccess)
        {
            LogModule<LogModuleConfigs.Social>.w("Social login failed to {0}", socialNetworkType);

            R.sessionController.UnlockUI();

            MessageBox.ShowMessage(
                LC.T("social_login_failed"),
                () => { }
            );
            yield break;
        }

        Ref<SocialToken> socialToken;
        yield return SocialManager.Instance.GetSocialToken(socialNetworkType, out socialToken);
        if (socialToken.value == null)
        {
            LogModule<LogModuleConfigs.Social>.w("Failed to get Social Token for {0}", socialNetworkType);

            // A failed token fetch logs the network out again, leaving the account disconnected.
            SocialManager.Instance.Logout(socialNetworkType);
            R.sessionController.UnlockUI();

            MessageBox.ShowMessage(
                LC.T("social_login_failed"),
                () => { }
            );
            yield break;
        }

        var tryLinkProfileRequest = new NetworkProtocol.Server.TryLinkProfileRequest()
        {
            SessionId = R.session.SessionId,
            SocialToken = socialToken.value.ToNetworkSocialToken()
        };

        LogModule<LogModuleConfigs.Social>.d(tryLinkProfileRequest);

        TCall<TryLinkProfileResponse> tryLinkProfileCall = R.server.playerSessionService.tryLinkProfile(tryLinkProfileRequest);
        // The handler reports whether the exception is a SocialTokenError; that case then reaches
        // the faulted branch below, which writes its own log entry.
        tryLinkProfileCall.OnException += ex =>
        {
            return ex is NetworkProtocol.Server.Social.SocialTokenError;
        };
        yield return StartCoroutine(tryLinkProfileCall.Wait);

        // Unlocked once after the call finishes, before any of the result branches.
        R.sessionController.UnlockUI();

        // In the session error state the network is logged out and no message is shown here.
        if (R.sessionController.IsInErrorState)
        {
            SocialManager.Instance.Logout(socialNetworkType);
            yield break;
        }

        // Any faulted call, not only a token error, logs out and shows the token-error message.
        if (tryLinkProfileCall.IsFaulted)
        {
            var emailOnFbError = tryLinkProfileCall.Exception as NetworkProtocol.Server.Social.SocialTokenError;
            if (emailOnFbError != null)
            {
                LogModule<LogModuleConfigs.Social>.w("Social token error: {0}", emailOnFbError.Err);
            }

            SocialManager.Instance.Logout(socialNetworkType);
            MessageBox.ShowMessage(
                LC.T("social_token_error"),
                () => { }
            );
            yield break;
        }

        LogModule<LogModuleConfigs.Social>.d(tryLinkProfileCall.Result);

        // OK means the account was linked, or was already linked to this profile; social friends
        // are reloaded and the buttons refreshed.
        if (tryLinkProfileCall.Result.Status == TryLinkProfileStatus.OK)
        {
            LogModule<LogModuleConfigs.Social>.i("Link successful or trying to link same profile");
            R.sessionController.UpdateSocialFriends(true);
            RefreshSocialButtons();
            yield break;
        }

        // Any other status passes the network and the server reply to the linked-profile window.
        LoadLinkedProfileWindow loadLinkedProfileWindow = (LoadLinkedProfileWindow)Instantiate(B.resources.windows.loadLinkedProfileWindow);
        loadLinkedProfileWindow.Init(socialNetworkType, tryLinkProfileCall.Result);
    }

    IEnumerator OnSocialDisconnectRoutine(SocialNetworkType socialNetworkType)
    {
        // Completes in one step; it yields nothing before finishing.
        SocialManager.Instance.Logout(socialNetworkType);
        RefreshSocialButtons();
        yield break;
    }

    private void RefreshSocialButtons()
    {
        if (socialButtonsConfigs == null)
            return;

        foreach (SocialButtonsConfig socialButtonsConfig in socialButtonsConfigs)
        {
            bool loggedIn = SocialManager.Instance.IsLoggedIn(socialButtonsConfig.socialNetworkType);
            socialButtonsConfig.connectButtonObject.SetActive(!loggedIn);
            socialButtonsConfig.disconnectButtonObject.SetActive(loggedIn);
        }

        // Syncs the profile's Facebook flag with the real login state, calling the service only
        // when the two differ.
        bool loggedInFb = SocialManager.Instance.IsLoggedIn(SocialNetworkType.Facebook);
        if (R.profile.SocialFriends.LoginedFacebook != loggedInFb)
        {
            R.services.progressService.LoginToFacebook(loggedInFb);
        }
    }

    // cheats
    public void OnCheatRemoveLevel()
    {
        R.services.cheatService.RemoveAccountLevel(1);
    }

    public void OnCheatResetVip()
    {
        R.services.cheatService.ResetVipLevel();
    }
}
