/*
 * Shows the player's friends, incoming friend requests, sent invites or search results in one
 * scrolling list. Four tables hold the data. UpdateWindow flattens them into friendPlates:
 * requests, friends and invites normally, or only the search results in search mode. The scroller
 * delegate methods read that list for cell count, size and view. Server calls share a static busy
 * flag, fill the tables on success, then refresh the window only if it still exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using EnhancedUI;
using EnhancedUI.EnhancedScroller;

using NetworkProtocol;
using NetworkProtocol.Server;

public class FriendWindow : ControlModal, IEnhancedScrollerDelegate
{
    /// <summary>
    /// The concrete plate type selects the cell prefab and height in the delegate methods; friend
    /// is the data shown in that cell.
    /// </summary>
    private abstract class FriendsPlate 
    { 
        public FriendInfo friend;
    }

    private class FriendPlate : FriendsPlate {}

    private class FriendSearchPlate : FriendsPlate {}

    private class FriendRequestPlate : FriendsPlate {}

    private class FriendSendInvitePlate : FriendsPlate {}

    private class FriendsTable
    {
        /// <summary>
        /// Keyed by player uuid, so each player appears at most once per table.
        /// </summary>
        public Dictionary<string, FriendInfo> friends = new Dictionary<string, FriendInfo>();
    }

    private class SearchResultTable
    {
        /// <summary>
        /// Set only when a search succeeds; friendList holds plates already classified against the
        /// other tables.
        /// </summary>
        public String searchText;
        public List<FriendsPlate> friendList = new List<FriendsPlate>();
    }

    /// <summary>
    /// Invites this player received, keyed by the sender's uuid; filled by UpdateFriends and
    /// emptied by accept or decline.
    /// </summary>
    private class RequestTable
    {
        public Dictionary<string, FriendInfo> friends = new Dictionary<string, FriendInfo>();
    }

    /// <summary>
    /// Invites this player sent, keyed by the receiver's uuid; filled by UpdateFriends and by the
    /// invite action on a search cell.
    /// </summary>
    private class InviteTable
    {
        public Dictionary<string, FriendInfo> friends = new Dictionary<string, FriendInfo>();
    }

    [NonSerialized]
    private FriendsTable friends = new FriendsTable();

    [NonSerialized]
    private SearchResultTable searchResult = new SearchResultTable();

    [NonSerialized]
    private RequestTable requests = new RequestTable();

    [NonSerialized]
    private InviteTable invites = new InviteTable();

    [SerializeField]
    private Button close;
    [SerializeField]
    private Button searchButton;
    [SerializeField]
    private InputField inputSearchText;

    [SerializeField]
    private FriendPlateControl friendPlate;
    [SerializeField]
    private FriendPlateControl nonFriendPlate;
    [SerializeField]
    private FriendPlateControl requestPlate;
    [SerializeField]
    private FriendPlateControl inviteSendedPlate;

    [SerializeField]
    private EnhancedScroller mainScroller;

    [SerializeField]
    private float friendPlateCellSize;
    [SerializeField]
    private float nonFriendPlateCellSize;
    [SerializeField]
    private float requestPlateCellSize;
    [SerializeField]
    private float inviteSendedPlateCellSize;

    /// <summary>
    /// Static, so one pending request blocks list and search requests in every FriendWindow until
    /// it succeeds or fails.
    /// </summary>
    private static bool requestInProgress = false;

    private bool isSearchMode;

    /// <summary>
    /// The only list the scroller reads; UpdateWindow clears and refills it before each reload.
    /// </summary>
    private List<FriendsPlate> friendPlates;

    /// <summary>
    /// While another request is pending this does nothing and never calls action. On success the
    /// response's client messages go to the message box and each friend joins the friends table.
    /// The busy flag is cleared before action runs, so action may start another request.
    /// </summary>
    public void RequestFriendsList(System.Action action)
    {
        if (requestInProgress) return;
        requestInProgress = true;

        var call = R.server.friendsService.getFriendList(R.session);
        call.OnException += OnRequestFailed;
        call.OnSuccess += delegate(GetFriendListResponse response) {

            R.messageBox.AddAny(response.NewClientMessages);

            foreach (var f in response.Friends.Friends)
            {
                // Dictionary.Add throws on a uuid already in the table, so each friend must be
                // added only once.
                friends.friends.Add(f.PlayerInfo.Uuid, f);
            }

            requestInProgress = false;
            action();
        };
    }

    /// <summary>
    /// Same guard and callback rules as RequestFriendsList. Each result is checked against friends,
    /// then requests, then invites, and reuses the stored FriendInfo from the first table holding
    /// its uuid; only players in none of them become search plates with the response's data.
    /// </summary>
    public void SearchFriends(String searchText, System.Action action)
    {
        if (requestInProgress) return;
        requestInProgress = true;

        var call = R.server.friendsService.findFriends(R.session, searchText);
        call.OnException += OnRequestFailed;
        call.OnSuccess += delegate(FindFriendListResponse response) {

            R.messageBox.AddAny(response.NewClientMessages);

            foreach (var f in response.Friends.Friends)
            {
                // Example: a uuid in both friends and requests yields a FriendPlate, since friends
                // is checked first.
                if (friends.friends.ContainsKey(f.PlayerInfo.Uuid))
                {
                    searchResult.friendList.Add(new FriendPlate() { friend = friends.friends[f.PlayerInfo.Uuid] });
                    continue;
                }

                if (requests.friends.ContainsKey(f.PlayerInfo.Uuid))
                {
                    searchResult.friendList.Add(new FriendRequestPlate() { friend = requests.friends[f.PlayerInfo.Uuid] });
                    continue;
                }

                if (invites.friends.ContainsKey(f.PlayerInfo.Uuid))
                {
                    searchResult.friendList.Add(new FriendSendInvitePlate() { friend = invites.friends[f.PlayerInfo.Uuid] });
                    continue;
                }

                searchResult.friendList.Add(new FriendSearchPlate() { friend = f });
            }

            searchResult.searchText = searchText;

            requestInProgress = false;
            action();
        };
    }

    /// <summary>
    /// A failed request frees the next one; the error still goes on to the other handlers.
    /// </summary>
    static bool OnRequestFailed(Exception exception)
    {
        requestInProgress = false;
        return false;
    }

    /// <summary>
    /// Resetting the shared static flag lets a new window send requests even if an earlier call
    /// never completed.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        friendPlates = new List<FriendsPlate>();
        isSearchMode = false;
        requestInProgress = false;

    }

    void Start()
    {
        mainScroller.Delegate = this;

        RequestFriendsList(
            delegate
            {
                // Unity's destroyed-object check: the response may arrive after the window has
                // closed, and then nothing is refreshed.
                if (this)
                    UpdateWindow();
            });

        // Runs at once, before the friend list arrives; its requests and invites first appear when
        // the list callback calls UpdateWindow.
        UpdateFriends();
    }

    /// <summary>
    /// In normal mode, requests come first, then friends, then sent invites, each in dictionary
    /// order.
    /// </summary>
    private void UpdateWindow()
    {
        friendPlates.Clear();

        if (!isSearchMode)
        {
            UpdateRequestList();
            UpdateFriendList();
            UpdateInviteList();
        }
        else
        {
            UpdateSearchList();
        }

        mainScroller.ReloadData(true);
    }

    public void UpdateFriends()
    {
        // Only Invite-state messages are used; other states are ignored here.
        var msgs = ((IGetClientMessage)R.messageBox).GetAll<UpdateFriendStateMessage>();

        foreach (var m in msgs) 
        {
            if (m.m.State == FriendMessageState.Invite)
            {
                // When this player is the receiver, the message is an incoming request stored
                // under the sender. Otherwise this player sent it, so it is stored under the
                // receiver. Either way the player info is copied into a new FriendInfo.
                if (m.m.Receiver.Uuid == R.playerUuid)
                {
                    var f = m.m.Sender.Copy();
                    requests.friends.Add(f.Uuid, new FriendInfo() { PlayerInfo = f });
                }
                else
                {
                    var f = m.m.Receiver.Copy();
                    invites.friends.Add(f.Uuid, new FriendInfo() { PlayerInfo = f });
                }
            }
        }
    }

    private void UpdateFriendList()
    {
        foreach (var friend in friends.friends)
        {
            friendPlates.Add(new FriendPlate() { friend = friend.Value});
        }
    }

    private void UpdateRequestList()
    {
        foreach (var friend in requests.friends)
        {
            friendPlates.Add(new FriendRequestPlate() { friend = friend.Value });
        }
    }

    private void UpdateInviteList()
    {
        foreach (var friend in invites.friends)
        {
            friendPlates.Add(new FriendSendInvitePlate() { friend = friend.Value});
        }
    }

    private void UpdateSearchList()
    {
        foreach (var friend in searchResult.friendList)
        {
            friendPlates.Add(friend);
        }
    }

    /// <summary>
    /// Old results are cleared first. Text of three or more characters starts a search; shorter
    /// text leaves search mode and redraws the tables at once, e.g. "ab" shows the normal lists and
    /// "abc" searches.
    /// </summary>
    public void OnSearch()
    {
        searchResult.friendList.Clear();
        if (inputSearchText.text.Length > 2)
        {
            isSearchMode = true;
            SearchFriends(inputSearchText.text,
                delegate { 
                    if (this)
                        UpdateWindow(); 
                });
        }
        else
        {
            isSearchMode = false;
            UpdateWindow();
        }
    }

    public void OnEdit()
    {
    }

    #region IEnhancedScrollerDelegate
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return friendPlates.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        if (friendPlates[dataIndex] is FriendPlate)
        {
            return friendPlateCellSize;
        }
        else if (friendPlates[dataIndex] is FriendSearchPlate)
        {
            return nonFriendPlateCellSize;
        }
        else if (friendPlates[dataIndex] is FriendRequestPlate)
        {
            return requestPlateCellSize;
        }
        // is FriendSendInvitePlate
        return inviteSendedPlateCellSize;
    }

    /// <summary>
    /// Picks the prefab by plate type and passes five delegates to SetActions, the last of which
    /// rebuilds the list with UpdateWindow. Friend cells get their data through friendInfo, all
    /// others through nonFriendInfo.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        if (friendPlates[dataIndex] is FriendPlate)
        {
            var fPlate = (FriendPlate)friendPlates[dataIndex];

            var cellView = mainScroller.GetCellView(friendPlate) as FriendPlateControl;
            cellView.friendInfo = fPlate.friend;
            cellView.SetActions( 
                delegate(FriendInfo fr) { friends.friends.Remove(fr.PlayerInfo.Uuid); },
                null,
                null,
                null,
                delegate{UpdateWindow();}
                );

            return cellView;
        }

        if (friendPlates[dataIndex] is FriendRequestPlate)
        {
            var fPlate = (FriendRequestPlate)friendPlates[dataIndex];

            var cellView = mainScroller.GetCellView(requestPlate) as FriendPlateControl;
            cellView.nonFriendInfo = fPlate.friend;
            // Accepting moves the entry from requests to friends; declining only removes it from
            // requests.
            cellView.SetActions( 
                null,
                delegate(FriendInfo fr) { requests.friends.Remove(fr.PlayerInfo.Uuid); friends.friends.Add(fr.PlayerInfo.Uuid, fr); },
                delegate(FriendInfo fr) { requests.friends.Remove(fr.PlayerInfo.Uuid); },
                null,
                delegate { UpdateWindow(); }
                );

            return cellView;
        }

        if (friendPlates[dataIndex] is FriendSendInvitePlate)
        {
            var fPlate = (FriendSendInvitePlate)friendPlates[dataIndex];

            var cellView = mainScroller.GetCellView(inviteSendedPlate) as FriendPlateControl;
            cellView.nonFriendInfo = fPlate.friend;
            cellView.SetActions( 
                null,
                null,
                null,
                null,
                delegate{UpdateWindow();}
                );

            return cellView;
        }
        else
        {
            // Any plate not matched above is treated as a search plate.
            var fPlate = (FriendSearchPlate)friendPlates[dataIndex];

            var cellView = mainScroller.GetCellView(nonFriendPlate) as FriendPlateControl;
            cellView.nonFriendInfo = fPlate.friend;
            // The fourth delegate records the invite and removes the search entry at dataIndex.
            // The index lines up because search plates reach friendPlates only through
            // UpdateSearchList, which copies searchResult.friendList in order.
            cellView.SetActions( 
                null,
                null,
                null,
                delegate(FriendInfo fr) { invites.friends.Add(fr.PlayerInfo.Uuid, fr); searchResult.friendList.RemoveAt(dataIndex);},
                delegate { UpdateWindow(); }
                );

            return cellView;
        }
    }
    #endregion

}
