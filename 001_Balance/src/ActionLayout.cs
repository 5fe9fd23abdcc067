/*
 * Drives a row of action buttons. Each frame it shows or hides the retention button, the
 * daily-rewards button and the daily-reward notification from the player profile. Its button
 * handlers either open windows or jump to a target through GameGoTo. The notification is set
 * animating once on Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using NetworkProtocol;


public class ActionLayout : MonoBehaviour
{
    [SerializeField]
    protected CustomButton retention2DButton;

    [SerializeField]
    protected CustomButton dailyRewardsButton;
	
	[SerializeField]
	protected NotificationIcon dailyRewardNotification;

    private void Awake()
    {
		B.resources.prefabs.AnimateNotification(dailyRewardNotification);
    }

    public void Update()
    {
        // Shown only while the retention condition is met and its reward has not been received.
        retention2DButton.SetActive(!R.profile.DailyRewards.Retention2D.RewardReceived && R.profile.DailyRewards.Retention2D.ConditionMet);
      
        bool dailyRewardsActive = R.profile.DailyRewards.Enabled;
        // The button needs rewards enabled, a reward table for the active month, and either
        // unreceived days left or Consumed set; e.g. a 30-day month with 30 rewards received and
        // Consumed false hides it.
        if(dailyRewardsActive) 
		{
        	var monthRewards = Balance.DailyRewards.GetMonthRewards(R.profile.DailyRewards.ActiveMonth);
        	dailyRewardsActive = monthRewards != null && 
        		(R.profile.DailyRewards.ReceivedRewards.Count < monthRewards.rewardsByDay.Count || R.profile.DailyRewards.Consumed);
		}
		
        dailyRewardsButton.SetActive(dailyRewardsActive);
		dailyRewardNotification.SetActive(!R.profile.DailyRewards.Consumed);
    }

    public void OnRetention2DButton()
    {
        Scene.Instantiate<Retention2DActionWindow>(B.resources.windows.retention2DActionWindowPrefab);
    }

    public void OnDailyRewardsButton()
    {
        SingletonComponent<GameGoTo>.Instance.GoToTarget(GameGoTo.Target.DailyRewards);
    }

    public void OnFriendsButton()
    {
        // Without a Facebook login, the connection prompt opens instead of the friends list.
        if (!SingletonComponent<SocialNetworks.SocialManager>.Instance.IsLoggedIn(SocialNetworks.SocialNetworkType.Facebook))
        {
            Scene.Instantiate<SocialFriendsNeedConnectionWindow>(B.resources.windows.needConnectToSocialNetwork);
            return;
        }
        Scene.Instantiate<SocialFriendsWindow>(B.resources.windows.socialFriendsWindow);

    }

    public void OnFriendsBuffButton()
    {
        Scene.Instantiate<WellWindow>(B.resources.windows.wellWindow);
    }
}
