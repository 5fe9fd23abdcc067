using UnityEngine;
using StartWindows;
using SocialNetworks;

public class Retention2DStartWindowProvider : MonoBehaviour, IStartWindowProvider {

    /// <summary>
    /// Names passed to the rewards service to record which window was shown.
    /// </summary>
    public static string StartActionWindowName = "StartAction";
    public static string EndActionWindowName = "EndAction";

    public IStartWindowHandle ShowStartWindow(StartWindowLocation location) {

        // Early return so we don't check further conditions

        if (
            R.profile.DailyRewards.Retention2D.RewardReceived || // We have already received reward
            R.profile.DailyRewards.Retention2D.EndActionWindowShown || // We have already shown end action window
            location != StartWindowLocation.MainMenu || // Not the main menu scene
            ControlModal.CurrentModalControl != null) // Some windows are opened
            return null;

        // The end window takes priority. Both branches use the same prefab, and the window is
        // marked as shown when it is created.
        if (!R.profile.DailyRewards.Retention2D.EndActionWindowShown && 
            R.profile.DailyRewards.Retention2D.CanGiveReward) {

            // Show "Reward from Priestess" window
            var w = Scene.Instantiate(B.resources.windows.retention2DActionWindowPrefab);
            R.services.rewardsService.Retention2DWindowShown(EndActionWindowName);

            return new StartWindowGameObjectHandle(w.gameObject);
        }
        else if (!R.profile.DailyRewards.Retention2D.StartActionWindowShown &&
            R.profile.DailyRewards.Retention2D.ConditionMet) {

            // Show "Reward to Priestess" window
            var w = Scene.Instantiate(B.resources.windows.retention2DActionWindowPrefab);
            R.services.rewardsService.Retention2DWindowShown(StartActionWindowName);

            return new StartWindowGameObjectHandle(w.gameObject);
        }

        return null;
    }
}
