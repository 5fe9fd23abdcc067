/*
 * Triggers the team info screen's Facebook button, then closes this modal.
 */
using UnityEngine;

public class SocialFriendsNeedConnectionWindow : ControlModal {

    public void OnConnect() {
        var tm = SingletonComponent<GameGoTo>.Instance.TeamInfo();
        tm.OnFacebookButton();
        Close();
    }
}
