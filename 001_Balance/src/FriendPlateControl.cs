/*
 * Fills a scroller cell with a player's name, level and avatar, and for friends also VIP status
 * and experience progress; its buttons send friend requests to the server. friendInfo serves
 * friend plates (view deck, remove) and nonFriendInfo serves other players (invite, accept,
 * decline). Each click sets a static requestInProgress flag shared by every plate, so only one
 * request runs at a time; success or OnRequestFailed clears it. On a successful update, the
 * matching callback from SetActions receives the info, then the list refresh runs, but only when
 * both are set.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class FriendPlateControl : EnhancedScrollerCellView
{
    [SerializeField] Text name;
    [SerializeField] Text level;
    [SerializeField] Text levelVip;
    [SerializeField] Image icon;
    [SerializeField] Slider expSlider;
    [SerializeField] Button heroesCollectionButton;
    [SerializeField] Button removeFriendButton;
    [SerializeField] Button beFriendButton;

    /// <summary>
    /// Static, so a request from any plate blocks clicks on all plates until it finishes.
    /// </summary>
    private static bool requestInProgress;
    private Action<NetworkProtocol.FriendInfo> onInviteFriendClickAction;
    private Action<NetworkProtocol.FriendInfo> onRemoveFriendClickAction;
    private Action<NetworkProtocol.FriendInfo> onAcceptFriendClickAction;
    private Action<NetworkProtocol.FriendInfo> onDeclineFriendClickAction;
    private Action onRefreshFrendsList;

    [NonSerialized]
    private NetworkProtocol.FriendInfo _friendInfo;
    public NetworkProtocol.FriendInfo friendInfo
    {
        get { return _friendInfo; }
        // Setting the value updates the cell's UI at once, so the serialized Text, Image and
        // Slider references must be assigned first.
        set
        {
            _friendInfo = value;
            name.text = _friendInfo.PlayerInfo.Info.Name;
            level.text = _friendInfo.PlayerInfo.Level.ToString();
            levelVip.text = _friendInfo.VipStatus.Status.ToString();
            icon.sprite = B.resources.GetPlayerIcon(_friendInfo.PlayerInfo.Info.AvatarId);
            int maxExp = B.gameSettings.teamExpByLevel.GetExperience(_friendInfo.PlayerInfo.Level);
            // Both operands are cast to float, so 50 experience of a 200 maximum gives a slider
            // value of 0.5 instead of integer division's 0.
            expSlider.value = (float)_friendInfo.Expirience / (float)maxExp;
        }
    }

    [NonSerialized]
    private NetworkProtocol.FriendInfo _nonFriendInfo;
    public NetworkProtocol.FriendInfo nonFriendInfo
    {
        get { return _nonFriendInfo; }
        // Sets only name, level and icon; the VIP text and experience slider are left as they are.
        set
        {
            _nonFriendInfo = value;
            name.text = _nonFriendInfo.PlayerInfo.Info.Name;
            level.text = _nonFriendInfo.PlayerInfo.Level.ToString();
            icon.sprite = B.resources.GetPlayerIcon(_nonFriendInfo.PlayerInfo.Info.AvatarId);
        }
    }

    /// <summary>
    /// The parameters come in the order remove, accept, decline, invite, refresh, which differs
    /// from the field order. Without this call the callbacks stay null and successful requests
    /// neither notify nor refresh.
    /// </summary>
    public void SetActions(
        Action<NetworkProtocol.FriendInfo> onRemoveFriendClickAction
        , Action<NetworkProtocol.FriendInfo> onAcceptFriendClickAction
        , Action<NetworkProtocol.FriendInfo> onDeclineFriendClickAction
        , Action<NetworkProtocol.FriendInfo> onInviteFriendClickAction
        , Action onRefreshFrendsList)
    {
        this.onRemoveFriendClickAction = onRemoveFriendClickAction;
        this.onAcceptFriendClickAction = onAcceptFriendClickAction;
        this.onDeclineFriendClickAction = onDeclineFriendClickAction;
        this.onInviteFriendClickAction = onInviteFriendClickAction;
        this.onRefreshFrendsList = onRefreshFrendsList;
    }

    public void OnHeroesCollectionClick()
    {
        // While a request is pending, every plate stays blocked.
        if (requestInProgress) { return; }
        requestInProgress = true;
        // Reads the Uuid from _friendInfo, so this button only works on plates filled through
        // friendInfo.
        var call = R.server.friendsService
            .getFriendDeck(R.session, _friendInfo.PlayerInfo.Uuid);
        call.OnException += OnRequestFailed;
        // On success, shows the server's client messages, then opens a member list window in
        // friend-deck mode with the returned deck.
        call.OnSuccess += _ =>
                {
                    R.messageBox.AddAny(_.NewClientMessages);
                    
                    MemberListWindow memberListWindow
                        = Scene.Instantiate(B.resources.windows.memberListWindow);
                    memberListWindow.IsFriendDeck = true;
                    memberListWindow.FriendDeck = _.Deck;
                    memberListWindow.Refresh();
                    
                    requestInProgress = false;
                };
    }

    /// <summary>
    /// A failed request frees the plates; the error still goes on to the other handlers.
    /// </summary>
    static bool OnRequestFailed(Exception exception)
    {
        requestInProgress = false;
        return false;
    }

    public void OnRemoveFriendClick()
    {
        if (requestInProgress) { return; }
        requestInProgress = true;
        var call = R.server.friendsService
            .updateFriend(
                R.session
                , _friendInfo.PlayerInfo.Uuid
                , NetworkProtocol.FriendMessageState.Remove);
        call.OnException += OnRequestFailed;
        // The flag is cleared before the callbacks run, so a request started from inside them is
        // not blocked.
        call.OnSuccess += _ =>
                {
                    requestInProgress = false;
                    // Both the action and the refresh must be set; if either is missing, neither
                    // runs.
                    if (onRefreshFrendsList != null
                        && onRemoveFriendClickAction != null)
                    {
                        onRemoveFriendClickAction(_friendInfo);
                        onRefreshFrendsList();
                    }
                };
    }

    public void OnBeFriendsClick()
    {
        if (requestInProgress) { return; }
        requestInProgress = true;
        // Sends an invite to the player in _nonFriendInfo.
        var call = R.server.friendsService
            .updateFriend(
                R.session
                , _nonFriendInfo.PlayerInfo.Uuid
                , NetworkProtocol.FriendMessageState.Invite);
        call.OnException += OnRequestFailed;
        call.OnSuccess += _ =>
                {
                    requestInProgress = false;
                    if (onRefreshFrendsList != null
                        && onInviteFriendClickAction != null)
                    {
                        onInviteFriendClickAction(_nonFriendInfo);
                        onRefreshFrendsList();
                    }
                };
    }

    public void OnAcceptClick()
    {
        if (requestInProgress) { return; }
        requestInProgress = true;
        // Accepts a friend request from the player in _nonFriendInfo.
        var call = R.server.friendsService
            .updateFriend(
                R.session
                , _nonFriendInfo.PlayerInfo.Uuid
                , NetworkProtocol.FriendMessageState.Accept);
        call.OnException += OnRequestFailed;
        call.OnSuccess += _ =>
                {
                    requestInProgress = false;
                    if (onRefreshFrendsList != null
                        && onAcceptFriendClickAction != null)
                    {
                        onAcceptFriendClickAction(_nonFriendInfo);
                        onRefreshFrendsList();
                    }
                };
    }

    public void OnDeclineClick()
    {
        if (requestInProgress) { return; }
        requestInProgress = true;
        // Declines a friend request from the player in _nonFriendInfo.
        var call = R.server.friendsService
            .updateFriend(
                R.session
                , _nonFriendInfo.PlayerInfo.Uuid
                , NetworkProtocol.FriendMessageState.Decline);
        call.OnException += OnRequestFailed;
        call.OnSuccess += _ =>
                {
                    requestInProgress = false;
                    if (onRefreshFrendsList != null
                        && onDeclineFriendClickAction != null)
                    {
                        onDeclineFriendClickAction(_nonFriendInfo);
                        onRefreshFrendsList();
                    }
                };
    }
}
