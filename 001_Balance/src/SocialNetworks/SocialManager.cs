/*
 * Routes every social operation through one ISocialNetwork component per network type. The
 * component is created on first use by SocialNetworkFactory on the manager's GameObject and kept
 * in a dictionary that AwakeSingleton creates. Init, Login and GetSocialToken start coroutines and
 * hand back a Ref, which the caller reads after yielding on the returned Coroutine; Login runs
 * Init first when needed. The callback-based requests answer with failure and nulls at once when
 * the network is not initialized. Successful friend list requests are cached per network with a
 * changed flag, which MarkFriendListAsViewed clears and Logout removes. Avatar requests pass
 * through a file cache keyed by network, user id and size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SocialNetworks {
    /// <summary>
    ///  A facade for all social networks.
    ///  Provides a unified API for
    ///  all supported networks.
    /// </summary>
    public class SocialManager : SingletonComponent<SocialManager> {
        /// <summary>
        /// Created only in AwakeSingleton, so GetOrCreateSocialNetwork depends on AwakeSingleton
        /// having run before any public call.
        /// </summary>
        Dictionary<SocialNetworkType, ISocialNetwork> socialNetworks;
        /// <summary>
        /// One entry per network type. UpdateCachedFriendList and GetCachedFriendList add entries,
        /// and Logout removes them.
        /// </summary>
        Dictionary<SocialNetworkType, UserInfoList> cachedFriends = new Dictionary<SocialNetworkType, UserInfoList>();
        protected override void AwakeSingleton() {
            socialNetworks = new Dictionary<SocialNetworkType, ISocialNetwork>();
        }

        /// <summary>
        /// Returns current SocialNetworkType
        /// depending on next conditions:
        /// In order to use Google+ login on Android important that game has been downloaded from Google Play
        /// </summary>
        public static SocialNetworkType DeviceSocialNetworkType {
            get {
                // Only Android builds from Google Play get GooglePlus. Every other combination,
                // including Android from another store, yields None, which the factory turns into
                // an EmptySocialNetwork.
                if (RuntimeSettings.Instance.Platform == Platform.Android
                    && RuntimeSettings.Instance.AppStore == AppStore.GooglePlay) {
                    return SocialNetworkType.GooglePlus;
                }
                return SocialNetworkType.None;
            }
        }

        /// <summary>
        /// Whether or not social network manager is initialized 
        /// </summary>
        public bool IsInitialized(SocialNetworkType socialNetworkType) {
            // Even this query creates and adds the network component when none exists yet.
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            return socialNetwork.IsInitialized;
        }
        /// <summary>
        /// Does the initialization for the specified networks
        /// </summary>
        public Coroutine Init(SocialNetworkType socialNetworkType, out Ref<bool> success) {
            // The Ref is allocated before the coroutine starts, so the caller and the routine
            // share one object. Its value is meaningful only after the returned Coroutine
            // completes.
            success = new Ref<bool>();
            return StartCoroutine(InitRoutine(socialNetworkType, success));
        }

        IEnumerator InitRoutine(SocialNetworkType socialNetworkType, Ref<bool> success) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            // An already initialized network reports success without calling its Init again.
            if (socialNetwork.IsInitialized) {
                success.value = true;
                yield break;
            }

            yield return StartCoroutine(socialNetwork.Init(success));
        }

        /// <summary>
        /// Whether or not the user is logged in
        /// </summary>
        public bool IsLoggedIn(SocialNetworkType socialNetworkType) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            // An uninitialized network reports false without consulting its IsLoggedIn.
            if (!socialNetwork.IsInitialized) {
                return false;
            }

            return socialNetwork.IsLoggedIn;
        }

        /// <summary>
        /// Login the user
        /// </summary>
        public Coroutine Login(SocialNetworkType socialNetworkType, out Ref<bool> success, bool allowUI = false) {
            success = new Ref<bool>();
            return StartCoroutine(LoginRoutine(socialNetworkType, success, allowUI));
        }

        IEnumerator LoginRoutine(SocialNetworkType socialNetworkType, Ref<bool> success, bool allowUI) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                // Init writes into the same success Ref that Login later uses. When Init leaves it
                // false, the routine stops and Login is never attempted.
                yield return StartCoroutine(socialNetwork.Init(success));
                if (!success) {
                    yield break;
                }
            }

            // An existing session counts as success, and no login prompt is shown.
            if (socialNetwork.IsLoggedIn) {
                success.value = true;
                yield break;
            }

            // allowUI is passed through, and the network decides whether its login UI may appear.
            yield return StartCoroutine(socialNetwork.Login(success, allowUI));
        }

        /// <summary>
        /// Login's result user id or null if user is not logged in
        /// </summary>
        [CanBeNull]
        public string GetUserId(SocialNetworkType socialNetworkType) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);
            // Returns null whenever the network is uninitialized or logged out, so the network's
            // UserId is read only in a ready state.
            if (!socialNetwork.IsInitialized || !socialNetwork.IsLoggedIn) {
                return null;
            }
            return socialNetwork.UserId;
        }
        /// <summary>
        ///  Get a token (if exits) to the current user to verify the user at the server side
        /// </summary>
        public Coroutine GetSocialToken(SocialNetworkType socialNetworkType, out Ref<SocialToken> socialToken) {
            socialToken = new Ref<SocialToken>();
            return StartCoroutine(GetSocialTokenRoutine(socialNetworkType, socialToken));
        }

        IEnumerator GetSocialTokenRoutine(SocialNetworkType socialNetworkType, Ref<SocialToken> socialToken) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            // When the network is not ready, the routine ends and the Ref stays as it was created.
            if (!socialNetwork.IsInitialized || !socialNetwork.IsLoggedIn) {
                yield break;
            }

            yield return StartCoroutine(socialNetwork.GetSocialToken(socialToken));
        }


        /// <summary>
        /// Logout the user
        /// </summary>
        public void Logout(SocialNetworkType socialNetworkType) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                return;
            }

            socialNetwork.Logout();
            // Dropping this network's cached friends means IsFriendListChanged ignores it until
            // friends are fetched again.
            cachedFriends.Remove(socialNetworkType);
        }

        // ------------------------------------------------------------
        // User
        // ------------------------------------------------------------

        /// <summary>
        /// Request's user info
        /// </summary>
        public void RequestUserInfo(SocialNetworkType socialNetworkType, string id, Action<bool, UserInfo> callback) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                // The failure callback runs synchronously, before this method returns.
                callback(false, null);
                return;
            }

            socialNetwork.RequestUserInfo(id, callback);
        }

        /// <summary>
        /// Request's user pic Texture.
        /// Has a built-in cache. Cached sprites are stored in the '/avatars' folder.
        /// </summary>
        public void RequestUserPic(SocialNetworkType socialNetworkType, string id, int width, int height, bool thunbail, Action<bool, SocialUserAvatar> callback) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                callback(false, null);
                return;
            }

            // The cache key is a plain concatenation with the enum name. GooglePlus, id "42" and
            // size 64x64 give "GooglePlus426464".
            var fileID = socialNetworkType + id + width + height;
            var avatarCache = new CachedAvatarTexture("avatars");

            // On a cache hit, the loaded texture is wrapped in a new avatar that has only userId
            // and texture set. A failed load passes null.
            if (avatarCache.HasCachedTexture(fileID)) {      
                avatarCache.GetCachedTexture(this, fileID, (success, t) => {
                    var result = success ? new SocialUserAvatar{userId = id, texture = t} : null;
                    callback(success, result);
                });
                return;
            }
                
            // On a miss, the texture is cached only when the request succeeded and returned a
            // texture. The callback gets the network's avatar unchanged.
            socialNetwork.RequestUserPic(id, width, height, thunbail, (success, avatar) => {
                if (success && avatar.texture != null) {
                    avatarCache.CacheTexture(avatar.texture, fileID);
                }
                callback(success, avatar);
            });
        }

        public void RequestFriendsList(SocialNetworkType socialNetworkType, Action<bool, List<UserInfo>> callback) {
            ISocialNetwork socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            // An uninitialized network gets a single failure callback and is not queried.
            if (!socialNetwork.IsInitialized) {
                callback(false, null);
                return;
            }

            // In the editor the real network is never queried. Friends come from a copy of the
            // EmulatedSocialFriendList asset's users, so the cache does not share the asset's
            // list.
            if (Application.isEditor) {
                LogModule<LogModuleConfigs.Global>.w("Emulate RequestFriendsList in editor");

                var friends = new List<UserInfo>(SingletonScriptableObject<EmulatedSocialFriendList>.Instance.users);
                UpdateCachedFriendList(socialNetworkType, friends);
                callback(true, friends);
                return;
            }

            // Only a successful result updates the cache, but the callback always receives the
            // network's result and list.
            socialNetwork.RequestFriendsList((result, friends) => {
                if (result) {
                    UpdateCachedFriendList(socialNetworkType, friends);
                }
                callback(result, friends);
            });
        }

        /// <summary>
        /// True if any network's cached list is flagged. New entries start flagged, so a network's
        /// first fetch counts as a change.
        /// </summary>
        public bool IsFriendListChanged {
            get {
                foreach (var userInfoList in cachedFriends.Values) {
                    if (userInfoList.changed) {
                        return true;
                    }
                }
                return false;
            }
        }

        public void MarkFriendListAsViewed() {
            foreach (var userInfoList in cachedFriends.Values) {
                userInfoList.changed = false;
            }
        }

        void UpdateCachedFriendList(SocialNetworkType type, List<UserInfo> friends) {
            UserInfoList friendList;
            if (!cachedFriends.TryGetValue(type, out friendList)) {
                friendList = new UserInfoList();
                cachedFriends[type] = friendList;
            }

            if (friends != null) {
                // Change is judged only by count. Five cached friends replaced by five different
                // ones stays unchanged, while five replaced by six is flagged. A null list leaves
                // the entry as it was.
                friendList.changed = friendList.users.Count != friends.Count;
                // Stores the same list reference that the request callback hands to the caller.
                friendList.users = friends;
            }
        }

        public List<UserInfo> GetCachedFriendList(SocialNetworkType type) {
            // Asking for an uncached network creates an empty entry with changed set to true. This
            // can make IsFriendListChanged true before any fetch.
            if (!cachedFriends.ContainsKey(type)) {
                cachedFriends.Add(type, new UserInfoList());
            }
            return cachedFriends[type].users;
        }

        /// <summary>
        /// Request's friends to invite
        /// </summary>
        public void RequestFriendsToInviteList(SocialNetworkType socialNetworkType, Action<bool, List<UserInfo>> callback) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                callback(false, null);
                return;
            }

            socialNetwork.RequestFriendsToInviteList(callback);
        }

        /// <summary>
        /// Shows invite friends pop-up window.
        /// </summary>
        public void ShowInviteFriendsDialog(SocialNetworkType socialNetworkType, string message, string[] excludeIds, Action<bool, string /* requestId */, Params> callback) {
            var socialNetwork = GetOrCreateSocialNetwork(socialNetworkType);

            if (!socialNetwork.IsInitialized) {
                callback(false, null, null);
                return;
            }

            socialNetwork.ShowInviteFriendsDialog(message, excludeIds, callback);
        }

        /// <summary>
        /// Each type maps to one component for the manager's lifetime. The factory throws for
        /// unsupported types before anything is added.
        /// </summary>
        ISocialNetwork GetOrCreateSocialNetwork(SocialNetworkType socialNetworkType) {
            ISocialNetwork socialNetwork;
            if (!socialNetworks.TryGetValue(socialNetworkType, out socialNetwork)) {
                socialNetwork = SocialNetworkFactory.Create(gameObject, socialNetworkType);
                socialNetworks.Add(socialNetworkType, socialNetwork);
            }
            return socialNetwork;
        }

        /// <summary>
        /// A network's cached friends together with whether they changed since last viewed.
        /// </summary>
        class UserInfoList {
            public List<UserInfo> users = new List<UserInfo>();
            // flag that indicates changes (for friend list)
            public bool changed = true;
        }
    }
}
