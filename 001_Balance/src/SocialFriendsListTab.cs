/*
 * Lists the player's social friends in a recycled scroller, two friends to a row. Refresh reads
 * the latest friends message from the message box, keeps only profiles that match a cached
 * Facebook friend, and packs them in pairs into row data. The scroller delegate methods serve that
 * row list back, reusing one container template per row shape and filling a friend plate for each
 * friend in the row. Refresh runs once on Start and again whenever the owning window passes on a
 * new friends message.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using NetworkProtocol.Server;
using NetworkProtocol;
using Balance;
using SocialNetworks;
using System.Text;

public class SocialFriendsListTab : Control, IEnhancedScrollerDelegate {

    [SerializeField]
    protected GameObject noFriendsView;
    [SerializeField]
    protected GameObject friendsListView;
    [SerializeField]
    protected EnhancedScroller friendsScroller;
    [SerializeField]
    protected float socialFriendPlateHeight;
    [SerializeField]
    protected float socialFriendPlateSpacing;

    /// <summary>
    /// One entry per scroller row; each holds one or two friends.
    /// </summary>
    private List<SocialFriendWidePlateData> friendsData = new List<SocialFriendWidePlateData>();

    // Map social network groups to EnhancedScrollerCellView lists;
    // We just do them lazily on the first request
    private Dictionary<string, HorizontalCellViewContainer> horizontalCellViewContainers = new Dictionary<string, HorizontalCellViewContainer>();

    private void Awake() {
        // Set in Awake so the delegate is in place before Start's Refresh calls ReloadData.
        friendsScroller.Delegate = this;
    }

    private void Start() {
        Refresh();
    }

    public void Refresh() {

        // The list is rebuilt from scratch on every refresh; if no message exists it stays empty
        // and the no-friends view is shown.
        friendsData.Clear();

        // get latest inbox message of SocialFriend family
        var latest = R.messageBox.GetLatest<SocialFriendsClientMessage>();

        // get cached social network friends list
        var facebookFriends = SingletonComponent<SocialManager>.Instance.GetCachedFriendList(SocialNetworkType.Facebook);

        if (latest != null) {
            SocialFriendList friends = latest.m.Friends;

            SocialFriendWidePlateData plate = null;

            foreach (var profile in friends.Friends) {

                // A profile matches when any of its social user ids equals a cached friend's id;
                // with no Facebook cache, every profile is skipped.
                UserInfo socialInfo = facebookFriends != null ? facebookFriends.Find(x => profile.SocialUserIds.FindIndex(s => s.UserId == x.id) != -1) : null;

                // If we have not found profile's user information from Facebook cache, we don't show the user
                // (we have not used profile.Name at all because it is SERVER's name and might lag behind active player's social network's name)
                if (socialInfo == null) {
                    continue;
                }

                SocialFriendPlateControl.SocialFriendPlateData friend = new SocialFriendPlateControl.SocialFriendPlateData {
                    profileInfo = profile,
                    socialInfo = socialInfo
                };

                // Friends are paired: the first of a pair opens a new row and the second closes
                // it. Five matched friends give rows of 2, 2 and 1.
                if (plate == null) {
                    plate = new SocialFriendWidePlateData { friends = new List<SocialFriendPlateControl.SocialFriendPlateData>() };
                    friendsData.Add(plate);
                    plate.friends.Add(friend);
                }
                else {
                    plate.friends.Add(friend);
                    plate = null;
                }
            }
            friendsScroller.ReloadData();
        }
        else {
            LogModule<LogModuleConfigs.UISystem>.e("SocialFriendsClientMessage is null, no friends could be shown");
        }

        // The empty view and the list view are never shown together.
        noFriendsView.SetActive(friendsData.Count == 0);
        friendsListView.SetActive(friendsData.Count > 0);
    }

    #region IEnhancedScrollerDelegate implementation

    /// <summary>
    /// Every row has the same height, whether it holds one friend or two.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
        return socialFriendPlateHeight;
    }

    public int GetNumberOfCells(EnhancedScroller scroller) {
        return friendsData.Count;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {

        var plate = friendsData[dataIndex];

        // Generate the key for the group from the type names of the friends' data
        StringBuilder builder = new StringBuilder();
        foreach (var friend in plate.friends) {
            builder.Append(friend.GetType().Name);
        }

        string key = builder.ToString();

        HorizontalCellViewContainer cell;
        // The template for a key is created on its first request and reused after that.
        if (!horizontalCellViewContainers.TryGetValue(key, out cell)) {
            cell = HorizontalCellViewContainer.Create(scroller.ScrollRect.transform, key, socialFriendPlateSpacing);
            horizontalCellViewContainers.Add(key, cell);
        }

        // The scroller hands back a recycled or new instance of the chosen template.
        HorizontalCellViewContainer view = scroller.GetCellView(cell) as HorizontalCellViewContainer;

        // Sub-cells are created or reused by position, and each gets its friend data.
        for (int i = 0; i != plate.friends.Count; i++) {
            var friend = plate.friends[i];
            var socialFriendPlate = view.CreateOrGetSubCell<SocialFriendPlateControl>(i, B.resources.windows.socialFriendPlate.asset);
            socialFriendPlate.friend = friend;
        }

        return view;
    }

    private class SocialFriendWidePlateData {
        public List<SocialFriendPlateControl.SocialFriendPlateData> friends;
    }


    #endregion
}
