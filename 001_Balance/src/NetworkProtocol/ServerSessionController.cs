/*
 * Keeps the client's connection to the game server: it logs in, tracks an online, connecting or
 * error state, sends queued transactions and blocks the UI during long requests. Connect reopens
 * the transport, calls Authenticate only when no access token is stored, then calls StartSession,
 * which sets up services and calls SwitchToOnlineState to schedule the repeating Sync and
 * SaveTransactions timers. Server failures reach OnServiceException or SwitchToErrorState, which
 * cancel those timers, stop the transport and set the Error state; the dialog's OK button then
 * restarts the game. The state, the syncInProgress flag and the counted UI blocker are shared
 * between the transport handlers, SyncRoutine and LockUI/UnlockUI. After transactions, LateUpdate
 * raises onProfileUpdated when the profile differs from the last copy it reported.
 */
using System.Collections;
using System.Collections.Generic;
using Thrift.Unity;
using Thrift.Unity.Transport;
using UnityEngine;
using System;
using Balance;
using NetworkProtocol.Server.Social;
using NetworkProtocol.Server.Transactions;
using SocialNetworks;
using System.Linq;
using NetworkProtocol.Server;
using SocialNetworkType = SocialNetworks.SocialNetworkType;
using SocialToken = SocialNetworks.SocialToken;

namespace NetworkProtocol
{
    public partial class ServerSessionController : SingletonComponent<ServerSessionController>
    {
        /// <summary>
        /// Log channel for connection and transport messages; LogApp below carries session details
        /// such as the session id and player uuid.
        /// </summary>
        private class Log : LogModule<LogModuleConfigs.Server>
        {
        }

        private class LogApp : LogModule<LogModuleConfigs.Application>
        {
        }

        /// <summary>
        /// Flags let options combine, e.g. BlockInterface | IgnoreTransactionApplyError is 0x03,
        /// and SyncRoutine tests each one separately with IsOptionSet.
        /// </summary>
        [Flags]
        public enum SyncOptions
        {
            None = 0x00,
            IgnoreTransactionApplyError = 0x01,
            BlockInterface = 0x02,
        }

        /// <summary>
        /// Raised only from LateUpdate, with the current R.profile, when the profile differs from
        /// the last reported copy.
        /// </summary>
        public delegate void OnProfileUpdatedDelegate(PlayerProfile player);
        public event OnProfileUpdatedDelegate onProfileUpdated;

        /// <summary>
        /// Copy of the profile at the last onProfileUpdated call. SwitchToConnectingState resets it
        /// to null, so after a reconnect the next comparison in LateUpdate is against null.
        /// </summary>
        [NonSerialized]
        private PlayerProfile profileSnapshot;

        /// <summary>
        /// Set by OnTransactionCreated and consumed in LateUpdate. There it only gates the
        /// profile-change check, once per frame.
        /// </summary>
        private bool needToSaveTransactions = false;
        /// <summary>
        /// Stops SyncRoutine from running twice at once. SaveTransactions also skips while it is
        /// true, so a save never runs in the middle of a sync.
        /// </summary>
        private bool syncInProgress = false;

        /// <summary>
        /// Connecting is set by SwitchToConnectingState (from Connect), Online by
        /// SwitchToOnlineState and Error by SwitchToErrorState. In this class only a new Connect
        /// moves the state out of Error.
        /// </summary>
        private enum ConnectState
        {
            Connecting, Online, Error
        }

        public bool IsInOnlineState
        {
            get
            {
                return connectState == ConnectState.Online;
            }
        }

        public bool IsInErrorState
        {
            get
            {
                return connectState == ConnectState.Error;
            }
        }

        /// <summary>
        /// Overlay shown while connectingBlockerTrigger is held, built once in AwakeSingleton and
        /// parented under this object.
        /// </summary>
        private GameObject connectingBlocker;
        /// <summary>
        /// Counted lock on the blocker, taken by LockUI/UnlockUI, by SyncRoutine through them, and
        /// by OnServerTransportExecuting. Its bool conversion is tested to see whether anything
        /// currently holds it.
        /// </summary>
        private ZeroCounterTrigger connectingBlockerTrigger;
        private ConnectState connectState;
        /// <summary>
        /// True while OnServerTransportExecuting holds one count of the trigger for the current
        /// slow request, so it takes and releases at most one count per request.
        /// </summary>
        private bool executingBlockerEnabled;

        protected override void AwakeSingleton()
        {
            connectingBlocker = Scene.Instantiate(AssetBundleAccessor.Instance.Load<GameObject>("ui_base", "Assets/ArtResources/BuiltIn/ui_/base/ConnectingBlocker.prefab"));
            connectingBlocker.SetParent(gameObject);
            connectingBlocker.SetActive(false);

            // The trigger callback shows or hides the overlay and disables or enables the Android
            // back button, so the player can't go back while input is blocked.
            connectingBlockerTrigger = new ZeroCounterTrigger(@set =>
                {
                    connectingBlocker.SetActive(@set);
                    if (@set) {
						SingletonComponent<AndroidBackButtonManager>.Instance.DisableBackButton();
					}
                    else
                    {
						SingletonComponent<AndroidBackButtonManager>.Instance.EnableBackButton();
					}
                });

            SingletonComponent<AndroidBackButtonManager>.Instance.ResetEnableState();

            // The executing handler gets the elapsed request time and a done flag. The error
            // handler is a coroutine that decides, through shouldRetry, whether the transport
            // retries.
            R.server.SetServerTransportExecutingHandler(OnServerTransportExecuting);
            R.server.SetServerTransportErrorHandler(OnServerTransportError);

            // Hooks the global exception handler so every failed server call goes through
            // OnServiceException. OnDestroy removes the hook so a destroyed instance is not
            // called.
            TCallGlobalExceptionHandler.ExceptionHandler.OnExceptionEvent += OnServiceException;
        }

        private void OnDestroy()
        {
            TCallGlobalExceptionHandler.ExceptionHandler.OnExceptionEvent -= OnServiceException;
        }

        /// <summary>
        /// Returns true when the exception is handled here. Once in the Error state it returns true
        /// at once, so a burst of failures shows only the first dialog. Only server, session and
        /// Thrift transport, application and protocol exceptions are handled; any other type is
        /// logged and false is returned.
        /// </summary>
        private bool OnServiceException(Exception ex)
        {
            if (IsInErrorState)
                return true;

            if (ex is NetworkProtocol.Server.ServerError ||
                ex is NetworkProtocol.Server.SessionError ||
                ex is Thrift.Transport.TTransportException ||
                ex is Thrift.TApplicationException ||
                ex is Thrift.Protocol.TProtocolException)
            {
                Log.w("Server exception: {0}", ex.ToString());

                // Switching first stops the timers and the transport and sets Error, so later
                // exceptions take the early return above.
                SwitchToErrorState(ex);

                var okMsgBox = new MessageBox.Ok();

                // Each session error code picks a message key and a button label. Codes not listed
                // fall to the generic server_error text with a reconnect button.
                if (ex is NetworkProtocol.Server.SessionError)
                {
                    switch (((NetworkProtocol.Server.SessionError)ex).ErrorCode)
                    {
                        case NetworkProtocol.Server.SessionErrorCode.UNKNOWN_SESSION:
                            okMsgBox.messageText = LC.T("unknown_session");
                            okMsgBox.okBtnText = LC.T("reconnect_button");
                            break;

                        case NetworkProtocol.Server.SessionErrorCode.OTHER_DEVICE_LOGIN:
                            okMsgBox.messageText = LC.T("other_device_login");
                            okMsgBox.okBtnText = LC.T("reconnect_button");
                            break;

                        case NetworkProtocol.Server.SessionErrorCode.CLIENT_UPDATE_REQUIRED:
                            okMsgBox.messageText = LC.T("client_update_required");
                            okMsgBox.okBtnText = LC.T("ok");
                            break;

                        case NetworkProtocol.Server.SessionErrorCode.BALANCE_UPDATE_REQUIRED:
                            okMsgBox.messageText = LC.T("resources_update_required");
                            okMsgBox.okBtnText = LC.T("ok");
                            break;

                        case NetworkProtocol.Server.SessionErrorCode.SERVER_MAINTENANCE:
                            okMsgBox.messageText = LC.T("server_maintenance");
                            okMsgBox.okBtnText = LC.T("reconnect_button");
                            break;

                        default:
                            okMsgBox.messageText = LC.T("server_error");
                            okMsgBox.okBtnText = LC.T("reconnect_button");
                            break;
                    }
                }
                else
                {
                    okMsgBox.messageText = LC.T("server_error");
                    okMsgBox.okBtnText = LC.T("reconnect_button");
                }

                // Development builds replace the message with the full exception text but keep the
                // chosen button label.
                if (RuntimeSettings.Instance.IsDevelopmentBuild)
                {
                    okMsgBox.messageText = ex.ToString();
                }

                // Client update opens the update URL and balance update discards downloaded
                // content. Every path, including other exceptions, then restarts the game.
                okMsgBox.okAction = () =>
                    {
                        var sessionException = ex as NetworkProtocol.Server.SessionError;
                        if (sessionException != null)
                        {
                            switch (sessionException.ErrorCode)
                            {
                                case NetworkProtocol.Server.SessionErrorCode.CLIENT_UPDATE_REQUIRED:
                                    Application.OpenURL(SingletonBalanceObject<ClientUpdateData>.Instance.GetUpdateUrl());
                                    break;
                                case NetworkProtocol.Server.SessionErrorCode.BALANCE_UPDATE_REQUIRED:
                                    SingletonComponent<LoadingManager>.Instance.InvalidateDownloadedContent();
                                    break;
                            }
                        }

                        GameApp.Instance.Restart();
                    };
                okMsgBox.systemMessage = true;

                MessageBox.Show(okMsgBox);

                return true;
            }

            Log.e("Unhandled server exception: {0}", ex);

            return false;
        }

        /// <summary>
        /// Shows the blocker only for requests running longer than 2 seconds. Example: a request
        /// still running at 2.1s takes one count; when it finishes at 3.4s the count is released
        /// and 3.4 is sent to statistics. A request that finishes at 1.5s never takes a count and
        /// is not recorded.
        /// </summary>
        private void OnServerTransportExecuting(float elapsedTime, bool isDone)
        {
            // During a battle nothing new is blocked. If a count is already held, the method goes
            // on so that count can still be released.
            if ((false == connectingBlockerTrigger)
                && R.battleController.IsBattleInProgress)
            {
                return;
            }

            if (executingBlockerEnabled && isDone)
            {
				connectingBlockerTrigger--;
                executingBlockerEnabled = false;

                if (elapsedTime > 2f)
                {
                    Statistics.GameServer.RequestTime(elapsedTime);
                }
            }
            else if (!executingBlockerEnabled && (elapsedTime > 2f) && !isDone)
            {
				connectingBlockerTrigger++;
                executingBlockerEnabled = true;
            }
        }

        /// <summary>
        /// Coroutine run by the transport when a request fails; the transport reads shouldRetry
        /// when it ends.
        /// </summary>
        private IEnumerator OnServerTransportError(string error, WWW wwwWithError, Ref<bool> shouldRetry)
        {
            string wwwText = string.Empty; 

            // Reading text can throw on a failed request; a failure is only logged and the empty
            // string is logged instead.
            try
            {
                wwwText = wwwWithError.text;
            }
            catch (Exception ex)
            {
                Log.w("Exception while getting WWW.text field: {0}", ex);
            }

            Log.w("Server transport error: {0}; text: {1}", error, wwwText);

            // While a battle runs and nothing holds the blocker, the dialog waits frame by frame
            // until the battle ends.
            while ((false == connectingBlockerTrigger)
                   && R.battleController.IsBattleInProgress)
            {
                yield return null;
            }
            int responseStatusCode = wwwWithError.GetResponseStatusCode();
            // A status code of 0 is treated as a connection failure. The retry box is shown, and
            // retry is requested only after the player dismisses it. Any other status code ends
            // with no retry and no dialog.
            if(responseStatusCode == 0)
            {
                var okMsgBox = new MessageBox.Ok();
                            
                if (RuntimeSettings.Instance.IsDevelopmentBuild)
                {
                    okMsgBox.messageText = error;
                }
                else
                {
                    okMsgBox.messageText = LC.T("connection_error");
                }
                
                okMsgBox.okBtnText = LC.T("retry2_button");            

                okMsgBox.systemMessage = true;
                yield return StartCoroutine(MessageBox.ShowRoutine(okMsgBox));

                shouldRetry.value = true;
            }
            else
            {
                shouldRetry.value = false;
            }
        }

        /// <summary>
        /// Login progress is split: Authenticate fills 0 to 0.25 of the "login" phase and
        /// StartSession fills 0.25 to 1. After each stage the state is checked, because a server
        /// failure shows up as the Error state rather than as an exception here.
        /// </summary>
        public IEnumerator Connect()
        {
            R.server.ReopenServerTransport();

            SwitchToConnectingState();

            SingletonComponent<ReporterUI>.Instance.AdditionalInfo["DeviceId"] = RuntimeSettings.Instance.DeviceId;

            SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", 0f);
            if (AccessTokenAccessor.Instance.AccessToken == null)
            {
                Log.i("AccessToken is null. Performing authentication");

                yield return StartCoroutine(Authenticate());

                if (IsInErrorState)
                    yield break;
            }

            SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", 0.25f);
            yield return StartCoroutine(StartSession());
            if (IsInErrorState)
                yield break;

            SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", 1f);
        }

        /// <summary>
        /// Builds the authenticate request. When the device has a social network, it first logs in
        /// silently (allowUI: false) and attaches that network's token. A failed login leaves the
        /// token empty; a missing token also logs out of that network.
        /// </summary>
        IEnumerator Authenticate()
        {
            var authenticateRequest = new NetworkProtocol.Server.AuthenticateRequest()
            {
                DeviceId = RuntimeSettings.Instance.DeviceId,
                DebugClientVersion = NetworkProtocol.Server.ClientVersion.Generate(),
                DebugInfo = LoginDebugInfo.DebugInfo,
                PushToken = SingletonComponent<PushwooshManager>.Instance.PushToken,
            };

            var deviceSocialNetwork = SocialManager.DeviceSocialNetworkType;
            if (deviceSocialNetwork != SocialNetworkType.None)
            {
                Log.i("DeviceSocialNetworkType is {0}. Trying to perform Login and get SocialToken", deviceSocialNetwork);
                Ref<bool> socialLoginSuccess;
                yield return SingletonComponent<SocialManager>.Instance.Login(deviceSocialNetwork, out socialLoginSuccess, allowUI: false);

                Log.i("Social Login result: {0}", socialLoginSuccess.value);                

                if (socialLoginSuccess)
                {
                    Ref<SocialToken> socialToken;
                    yield return SingletonComponent<SocialManager>.Instance.GetSocialToken(deviceSocialNetwork, out socialToken);
                    if (socialToken.value == null)
                    {
                        Log.w("Failed to get SocialToken for {0}", deviceSocialNetwork);
                        SingletonComponent<SocialManager>.Instance.Logout(deviceSocialNetwork);
                    }
                    else
                    {
                        authenticateRequest.SocialToken = socialToken.value.ToNetworkSocialToken();
                    }
                }
            }
            else
            {
                Log.i("DeviceSocialNetworkType is None. Do not trying to get SocialToken");
            }

            Log.i(authenticateRequest);

            var authenticateCall = R.server.playerSessionService.authenticate(authenticateRequest);
            authenticateCall.OnException += ex => ex is NetworkProtocol.Server.Social.SocialTokenError; // this exception is expected
            // Waits for the call, assuming about 5 seconds, and maps its 0..1 progress into the
            // first quarter of the login bar, e.g. 0.5 becomes 0.125.
            yield return this.StartCoroutineWithExpectedTime(
                    authenticateCall.Wait, 5.0f,
                    progress => SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", progress * 0.25f));
            if (IsInErrorState)
                yield break;

            // The cast relies on SocialTokenError being the only fault that can reach this point.
            // Other faults leave through the IsInErrorState check above.
            if (authenticateCall.IsFaulted)
            {
                var socialTokenError = (NetworkProtocol.Server.Social.SocialTokenError)(authenticateCall.Exception);
                Log.w("Social token error: {0}", socialTokenError.Err);
                SingletonComponent<SocialManager>.Instance.Logout(deviceSocialNetwork);

                yield return StartCoroutine(MessageBox.ShowSystemMessage(LC.T("social_token_error")));

                Log.i("Performing second authenticate without SocialToken");
                // The second attempt drops the token and adds no OnException handler, so a failure
                // now goes through the global handler like any other.
                authenticateRequest.SocialToken = null;
                authenticateCall = R.server.playerSessionService.authenticate(authenticateRequest);
                yield return this.StartCoroutineWithExpectedTime(
                    authenticateCall.Wait, 5.0f,
                    progress => SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", progress * 0.25f));
                if (IsInErrorState)
                    yield break;
            }

            Log.i(authenticateCall.Result);

            // Storing the token is what lets later Connect calls skip Authenticate.
            AccessTokenAccessor.Instance.AccessToken = authenticateCall.Result.AccessToken;

            // The network's name in lower case plus "_account_title" forms the title key, e.g.
            // Facebook gives facebook_account_title.
            if (authenticateCall.Result.LinkedProfileAvailable)
            {
                yield return StartCoroutine(MessageBox.ShowSystemMessage(
                    LC.T("social_token_unused_but_profile_available", LC.T(deviceSocialNetwork.ToString().ToLowerInvariant() + "_account_title"))));
            }
        }

        /// <summary>
        /// Starts a session with the stored access token, then sets trusted time, services, the
        /// online state, announcements, chat and social checks in that order.
        /// </summary>
        IEnumerator StartSession()
        {
            SingletonComponent<ReporterUI>.Instance.AdditionalInfo["AccessToken"] = AccessTokenAccessor.Instance.AccessToken.Token;
            SingletonComponent<ReporterUI>.Instance.AdditionalInfo["PlayerUuid"] = AccessTokenAccessor.Instance.AccessToken.PlayerUuid;

            var startSessionRequest = new NetworkProtocol.Server.StartSessionRequest()
            {
                AccessToken = AccessTokenAccessor.Instance.AccessToken,
                ClientVersion = NetworkProtocol.Server.ClientVersion.Generate(),
                DebugInfo = LoginDebugInfo.DebugInfo,
                PushToken = SingletonComponent<PushwooshManager>.Instance.PushToken,
            };

            var startSessionCall = R.server.playerSessionService.startSession(startSessionRequest);
            // Only INVALID_ACCESS_TOKEN is marked as expected; it is handled below instead of
            // through the global dialog.
            startSessionCall.OnException += ex =>
            {
                var sessionException = ex as NetworkProtocol.Server.SessionError;
                return sessionException != null && sessionException.ErrorCode ==
                       NetworkProtocol.Server.SessionErrorCode.INVALID_ACCESS_TOKEN;
            };
            // Maps call progress into 0.25..1 of the login bar, e.g. 0.4 gives 0.25 + 0.3 = 0.55.
            yield return this.StartCoroutineWithExpectedTime(
                startSessionCall.Wait, 5.0f,
                progress => SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", 0.25f + progress * 0.75f));
            if (IsInErrorState)
                yield break;

            if (startSessionCall.IsFaulted)
            {
                var sessionException = (NetworkProtocol.Server.SessionError)(startSessionCall.Exception);
                // A rejected token is cleared before the restart, so the next Connect sees no
                // token and authenticates again.
                if (sessionException.ErrorCode == NetworkProtocol.Server.SessionErrorCode.INVALID_ACCESS_TOKEN)
                {
                    Log.w("AccessToken is invalid, do clear and restart");

                    SwitchToErrorState(sessionException);

                    AccessTokenAccessor.Instance.Clear();

                    GameApp.Instance.Restart();

                    yield break;
                }
                else
                {
                    throw new Exception("Unhandled SessionError.ErrorCode: " + sessionException.ErrorCode);
                }
            }

            SingletonComponent<LoadingManager>.Instance.SetPhaseProgress("login", 1f);

            var startSessionResponse = startSessionCall.Result;

            TrustedTimeManager.Instance.SetTrustedTime(startSessionResponse.ServerTime);
            // The second argument is true when transactions are not saved locally.
            // HasTransactionsForSent in the result decides whether SwitchToOnlineState syncs right
            // away, and this coroutine waits for that step.
            var setupres = R.services.Setup(startSessionResponse.SessionId, startSessionResponse.ServerProfile, !B.gameSettings.saveTransactionLocaly, B.gameSettings.useOptimizeTransactionContext);
            yield return StartCoroutine(SwitchToOnlineState(setupres.HasTransactionsForSent));

            // Announcements and chat start only after the state is Online and any first sync has
            // finished.
            R.announcements.SetupAndStart(startSessionResponse.SessionEnvironment.PushStreamInfo);
            R.chat.SubcribeAndRequestPrivateMessages();

            // Both social coroutines are started without waiting, so StartSession goes on while
            // they run.
            StartCoroutine(ConnectToDeviceSocialNetworkIfRequired(startSessionResponse));
            StartCoroutine(ConnectToSocialNetworks(startSessionResponse));

            // In the editor with a non-empty server URL, the real server profile is saved for the
            // emulated session service.
            if (Application.isEditor && ServerUrlAccessor.Instance.ServerUrl != string.Empty)
            {
                LogApp.i("Save server profile");
                EmulatedPlayerSessionService.SaveServerProfileFromRealProfile(R.playerUuid, startSessionResponse.ServerProfile);
            }

            LogApp.i("SessionId:{0}", R.session.SessionId);
            if (startSessionResponse.SocialUserIds != null)
            {
                foreach (NetworkProtocol.Server.Social.SocialUserId socialUserId in startSessionResponse.SocialUserIds)
                {
                    LogApp.i("{0}:{1}", socialUserId.SocialNetworkType, socialUserId.UserId);
                }
            }
            LogApp.i("Uuid:{0}", R.playerUuid);

            TimeStatistics.Start();
        }

        /// <summary>
        /// Does nothing unless online. The cached friend data is reused when no refresh is forced,
        /// no friends-changed message is pending and a friends message is cached; in that case
        /// OnCompleted runs at once. Otherwise the Facebook list of friends not yet invited is
        /// requested, and OnCompleted runs only in the success callback.
        /// </summary>
        void UpdateServerFriendList(bool forceRequest, System.Action OnCompleted)
        {
            if (!IsInOnlineState) return;

            if (!forceRequest && 
                (null == R.messageBox.GetLatest<NetworkProtocol.Server.SocialFriendsChangedMessage>(true)) &&
                (null != R.messageBox.GetLatest<NetworkProtocol.Server.SocialFriendsClientMessage>(true)))
            {
                this.UpdateInvitedFriendsCount();

                if (OnCompleted != null) OnCompleted();

                return;
            }

            R.server.socialFriendsService.getSocialFriendList(
                R.session,
                new NetworkProtocol.Server.SocialFriendFilter()
                {
                    NetworkType = NetworkProtocol.Server.Social.SocialNetworkType.Facebook,
                    Invited = false,
                }).OnSuccess += response =>
                {
                    R.messageBox.AddAny(response.NewClientMessages);

                    this.UpdateInvitedFriendsCount();

                    if (OnCompleted != null) OnCompleted();
                };
        }

        /// <summary>
        /// Counts invited friends in the latest cached friends message, or 0 when there is none. It
        /// asks the progress service to update when that count is above the profile's total or a
        /// friends-changed message is present. Example: total 3 and count 5 updates; count 3 with
        /// no change message does nothing.
        /// </summary>
        public void UpdateInvitedFriendsCount()
        {
            if (!IsInOnlineState) return;
            var message = R.messageBox.GetLatest<NetworkProtocol.Server.SocialFriendsClientMessage>(ensured: true);
            var newCount = 0;
            if (message != null)
                newCount = message.m.Friends.Friends.Count(x => x.Invited);
            
            if((R.profile.SocialFriends.TotalInvitedFriends < newCount)
                || R.messageBox.GetLatest<NetworkProtocol.Server.SocialFriendsChangedMessage>(ensured: true) != null)
            {
                R.services.progressService.UpdateInvitedFriendsInfo();
            }
        }

        /// <summary>
        /// Runs only when Facebook is logged in; otherwise neither the server list nor OnCompleted
        /// is touched. A successful fetch uploads the Facebook ids when forced or changed and then
        /// forces a server refresh. Otherwise, and when the fetch fails, the server list refresh
        /// follows forceReqestServerFriends.
        /// </summary>
        public void UpdateSocialFriends(bool forceUpdate = false, bool forceReqestServerFriends = false, System.Action OnCompleted = null)
        {
            if (SingletonComponent<SocialManager>.Instance.IsLoggedIn(SocialNetworkType.Facebook))
            {
                SingletonComponent<SocialManager>.Instance.RequestFriendsList(SocialNetworkType.Facebook,
                    (bool succed, List<UserInfo> friends) =>
                    {
                        if (succed)
                        {
                            var ids = new List<NetworkProtocol.Server.SocialFriendIdList>()
                            {
                                new NetworkProtocol.Server.SocialFriendIdList()
                                {
                                    NetworkType = NetworkProtocol.Server.Social.SocialNetworkType.Facebook,
                                    Ids = friends.ConvertAll(x => x.id),
                                }
                            };

                            // The list is marked as viewed before the upload starts, so the change
                            // is not detected a second time while the upload is running.
                            if (forceUpdate || SingletonComponent<SocialManager>.Instance.IsFriendListChanged)
                            {
                                SingletonComponent<SocialManager>.Instance.MarkFriendListAsViewed();
                                R.server.socialFriendsService.updateSocialFriendList(R.session, ids).OnSuccess += (obj) =>
                                {
                                    R.messageBox.AddAny(obj.NewClientMessages);

                                    this.UpdateServerFriendList(true, OnCompleted);
                                };
                            }
                            else
                            {
                                this.UpdateServerFriendList(forceReqestServerFriends, OnCompleted);
                            }
                        }
                        else
                        {
                            this.UpdateServerFriendList(forceReqestServerFriends, OnCompleted);
                            LogApp.e("Failed load social friends list from Facebook");
                        }
                    });
            }
        }


        /// <summary>
        /// Keeps the device's social login in line with the account linked in the profile. With no
        /// linked id, any local login is logged out. With a linked id, it logs in, this time
        /// allowing UI, if needed, then logs out if the local user id differs from the linked one.
        /// </summary>
        IEnumerator ConnectToDeviceSocialNetworkIfRequired(NetworkProtocol.Server.StartSessionResponse startSessionResponse)
        {
            var deviceSocialNetwork = SocialManager.DeviceSocialNetworkType;
            if (deviceSocialNetwork == SocialNetworkType.None)
                yield break;

            if ((startSessionResponse.SocialUserIds == null) ||
                (startSessionResponse.SocialUserIds.Find(x => x.SocialNetworkType == deviceSocialNetwork.ToNetworkSocialNetworkType()) == null))
            {
                if (SingletonComponent<SocialManager>.Instance.IsLoggedIn(deviceSocialNetwork))
                    SingletonComponent<SocialManager>.Instance.Logout(deviceSocialNetwork);
                yield break;
            }

            if (!SingletonComponent<SocialManager>.Instance.IsLoggedIn(deviceSocialNetwork))
            {
                Ref<bool> socialLoginSuccess;
                yield return SingletonComponent<SocialManager>.Instance.Login(deviceSocialNetwork, out socialLoginSuccess);
                if (!socialLoginSuccess)
                    yield break;
            }

            var socialUserId = SingletonComponent<SocialManager>.Instance.GetUserId(deviceSocialNetwork);
            var socialInfo = startSessionResponse.SocialUserIds.Find(x => x.SocialNetworkType == deviceSocialNetwork.ToNetworkSocialNetworkType());
            if (socialUserId != null && socialInfo != null &&
                socialInfo.UserId != socialUserId)
            {
                Log.i("Current social logged in user is not the same as in player profile, logging out");
                SingletonComponent<SocialManager>.Instance.Logout(deviceSocialNetwork);
            }
        }

        public IEnumerator ConnectToSocialNetworks(NetworkProtocol.Server.StartSessionResponse startSessionResponse)
        {           
            if (startSessionResponse.SocialUserIds != null)
            {
                foreach (NetworkProtocol.Server.Social.SocialUserId socialInfo in startSessionResponse.SocialUserIds.FindAll(x => x.SocialNetworkType == NetworkProtocol.Server.Social.SocialNetworkType.Facebook))
                {
                    // Skip autologin for int socialNetwork and if user already logged in
                    if (SingletonComponent<SocialManager>.Instance.IsLoggedIn(socialInfo.SocialNetworkType.ToSocialNetworkType()) || (int)socialInfo.SocialNetworkType == (int)SocialNetworkType.None)
                        continue;
                }
            }
            yield break;
        }

        /// <summary>
        /// InvokeRepeating in SwitchToOnlineState schedules "Sync" by name; this overload runs with
        /// no options.
        /// </summary>
        public Coroutine Sync()
        {
            return Sync(SyncOptions.None);
        }

        /// <summary>
        /// Run every saveTransactionTime seconds when local saving is on. It writes pending
        /// transactions only when online, not syncing and something is pending, and then saves
        /// local storage.
        /// </summary>
        private void SaveTransactions()
        {
            if (!B.gameSettings.saveTransactionLocaly)
                return;

            if (syncInProgress)
                return;           

            if (!IsInOnlineState || !R.services.transactionsSaver.HasTransactionsForSave)
                return;           

            R.services.transactionsSaver.Save();

            R.localStorage.Save();
        }


        /// <summary>
        /// Same as Sync, but the UI is locked until the sync finishes.
        /// </summary>
        public Coroutine SyncBlocking()
        {
            return Sync(SyncOptions.BlockInterface);
        }

        /// <summary>
        /// Returns the Coroutine so callers can yield on it until the sync ends.
        /// </summary>
        public Coroutine Sync(SyncOptions options)
        {
            return StartCoroutine(SyncRoutine(options));
        }



        /// <summary>
        /// Each LockUI needs one UnlockUI; the blocker stays up while any count is held.
        /// </summary>
        public void LockUI()
        {
            connectingBlockerTrigger++;
        }
        public void UnlockUI()
        {
            connectingBlockerTrigger--;
        }


        /// <summary>
        /// A second call while a sync runs exits before locking, so it never takes a blocker count.
        /// Each saved group becomes one batch stamped with the current session id and client
        /// version. The saver is cleared before sending, so during the send the transactions exist
        /// only in these batches. Batches go out in order, and each success is passed to
        /// HandleServerMessages before the next batch.
        /// </summary>
        public IEnumerator SyncRoutine(SyncOptions options)
        {
            if (syncInProgress)
                yield break;

            if (options.IsOptionSet(SyncOptions.BlockInterface))
            {
                LockUI();
            }
            syncInProgress = true;

            var savedTransactions = R.services.transactionsSaver.GetTransactionForSave();

            if (savedTransactions != null)
            {
                var batchs = new List<TransactionsBatch>();

                foreach (var batchTransaction in savedTransactions)
                {
                    TransactionsBatch batch = new TransactionsBatch()
                    {
                        SessionId = R.session.SessionId,
                        ClientVersion = NetworkProtocol.Server.ClientVersion.Generate(),
                        Transactions = new List<Transaction>(),
                    };

                    foreach (var transaction in batchTransaction)
                    {
                        batch.Transactions.Add(transaction.data);
                    }

                    batchs.Add(batch);
                }

                R.services.transactionsSaver.ClearTransactions();

                foreach (var batch in batchs)
                {
                    var batchCall = R.server.transactionService.applyTransactionsBatch(batch);

                    batchCall.Wait();
                    if (batchCall.IsCanceled)
                    {
                        Log.w("Unknown case - Cancel coroutine is empty");
                    }
                    else if (batchCall.IsFaulted)
                    {
                        Log.w("Unknown case - Exception {0}", batchCall.Exception);
                        // A failed batch stops the sync; unless errors are ignored, syncInProgress
                        // stays true and the UI stays locked while the error state and restart
                        // follow.
                        if (false == options.IsOptionSet(SyncOptions.IgnoreTransactionApplyError))
                        {
                            // The saver is cleared again, so nothing queued meanwhile is kept for
                            // the restart that follows.
                            R.services.transactionsSaver.ClearTransactions();

                            SwitchToErrorState();

                            string msg;
                            if (RuntimeSettings.Instance.IsDevelopmentBuild)
                            {
                                msg = batchCall.Exception.ToString();
                            }
                            else
                            {
                                msg = LC.T("transaction_sync_error");
                            }
                            MessageBox.ShowSystemMessage(msg, () =>
                                {
                                    GameApp.Instance.Restart();
                                });
                        }
                        else
                        {
                            if (options.IsOptionSet(SyncOptions.BlockInterface))
                            {
                                UnlockUI();
                            }
                            syncInProgress = false;
                        }
                        yield break;
                    }
                    else
                    {
                        HandleServerMessages(batchCall.Result);
                    }
                }
            }

            // Runs after the batches, or straight away when nothing was saved. Each of the three
            // branches below releases the UI lock and clears syncInProgress before handling
            // messages.
            var getClientMessagesCall = R.server.playerSessionService.getClientMessages();
            getClientMessagesCall.Wait();
            if (getClientMessagesCall.IsCanceled)
            {
                Log.w("Canceled transaction button");

                if (options.IsOptionSet(SyncOptions.BlockInterface))
                {
                    UnlockUI();
                }
                syncInProgress = false;

                yield break;
            }
            else if (getClientMessagesCall.IsFaulted)
            {
                Log.w("Unknown case - Exception at sync transaction: {0}", getClientMessagesCall.Exception);

                if (options.IsOptionSet(SyncOptions.BlockInterface))
                {
                    UnlockUI();
                }
                syncInProgress = false;

                // Even on a fault the call's Result goes to HandleServerMessages, with both extra
                // flags set to true.
                HandleServerMessages(getClientMessagesCall.Result, true, true);
            }
            else
            {
                Log.w("Success at sync transaction: {0}", getClientMessagesCall.Result.ToDebugString());

                if (options.IsOptionSet(SyncOptions.BlockInterface))
                {
                    UnlockUI();
                }
                syncInProgress = false;

                HandleServerMessages(getClientMessagesCall.Result);
            }
        }

        private void SwitchToConnectingState()
        {
            profileSnapshot = null;
            connectState = ConnectState.Connecting;
            Statistics.GameServer.LoginStart();
        }

        /// <summary>
        /// Online is set first, so the timers and the sync below see the Online state. Sync first
        /// runs after syncTransactionServerFirstTime and then every syncTransactionServerTime
        /// seconds. With local saving, stored transactions are synced immediately when present,
        /// before SaveTransactions is scheduled.
        /// </summary>
        private IEnumerator SwitchToOnlineState(bool syncSavedTransactions)
        {
            connectState = ConnectState.Online;

            Statistics.GameServer.LoginFinish();

            InvokeRepeating("Sync", B.gameSettings.syncTransactionServerFirstTime, B.gameSettings.syncTransactionServerTime);

            if (B.gameSettings.saveTransactionLocaly)
            {
				if (syncSavedTransactions) {
                    Log.e("TODO add apply to local profile saved transactions");
                    yield return StartCoroutine(SyncRoutine(SyncOptions.None));
                }
                InvokeRepeating("SaveTransactions", B.gameSettings.saveTransactionTime, B.gameSettings.saveTransactionTime);
            }
        }

        /// <summary>
        /// Cancels both timers and stops the transport. The reason is the session error code's
        /// name, or else the exception message, and is null when no exception is given. The
        /// statistic depends on the previous state: Online counts as a session error and Connecting
        /// as a login error. A call while already in Error records nothing, so repeated failures
        /// are counted once.
        /// </summary>
        private void SwitchToErrorState(Exception ex = null)
        {
            CancelInvoke("Sync");
            CancelInvoke("SaveTransactions");

            R.server.StopServerTransport();

            string reason = null;
            if (ex != null)
            {
                var sessionException = ex as NetworkProtocol.Server.SessionError;
                if (sessionException != null)
                {
                    reason = sessionException.ErrorCode.ToString();
                }
                else
                {
                    reason = ex.Message;
                }
            }

            switch (connectState)
            {
            case ConnectState.Online:
                Statistics.GameServer.SessionError(reason);
                break;
            case ConnectState.Connecting:
                Statistics.GameServer.LoginError(reason);
                break;
            }

            connectState = ConnectState.Error;
        }

        /// <summary>
        /// Sessions whose token starts with "emulated" sync at once instead of waiting for the
        /// repeating timer.
        /// </summary>
        public void OnTransactionCreated()
        {
            needToSaveTransactions = true;
            if (R.session.SessionId.SessionToken.StartsWith("emulated"))
            {
                Sync(SyncOptions.None);
            }
        }

        void OnApplicationPause(bool paused)
        {
        }

        /// <summary>
        /// Runs once per frame after Update, so many transactions in one frame lead to one
        /// comparison. The copy is taken after the event, so changes made by handlers become part
        /// of the snapshot and don't fire the event again.
        /// </summary>
        private void LateUpdate()
        {
            if (needToSaveTransactions)
            {
                needToSaveTransactions = false;
                
                if(onProfileUpdated != null && 
                    !R.profile.Equals(profileSnapshot))
                {
                    onProfileUpdated(R.profile);
                    profileSnapshot = R.profile.Copy();
                }
            }
        }
    }
}
