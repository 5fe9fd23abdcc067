using SponsorPay;

using System.Collections;


/// <summary>
/// Bridges game code to the SponsorPay plugin. It keeps at most one pending caller for the
/// availability check and one for the reward video, and answers each with a single bool.
/// </summary>
public class SponsorPayManager : SingletonComponent<SponsorPayManager>
{
    /// <summary>
    /// Application ID provided by SponsorPay when creating the app.
    /// 
    /// <remarks>
    /// This is a string of numbers (not letters) assigned to your application.
    /// </remarks>
    /// </summary>
    public string appId;

    /// <summary>
    /// Security token provided by SponsorPay when creating the app.
    /// </summary>
    public string securityToken;

    /// <summary>
    /// Currency id valid for the current app in the format [0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}
    /// </summary>
    public string currency;

    /// <summary>
    /// The singleton instance of the plugin for making calls to native libraries and handling responses.
    /// </summary>
    private SponsorPayPlugin sponsorPayPlugin;

    private System.Action<bool> canShowVideoCallback;
    private System.Action<bool> showVideoForRewardCallback;

    /// <summary>
    /// Seconds of real time, unaffected by time scale, that CanShowVideo waits for an offers
    /// response before answering false.
    /// </summary>
    public float checkOperationTimeout = 6;

    protected override void AwakeSingleton()
    {
    }

    void Start()
    {
        sponsorPayPlugin = SponsorPayPluginMonoBehaviour.PluginInstance;

        // Makes the Unity3D plugin more chatty on the iOS and Android console.
        // You might want to disable it when releasing your app.
        // Disabled on release builds by default.
        sponsorPayPlugin.EnableLogging(UnityEngine.Debug.isDebugBuild);

        // Sets the event handler to be notified when the Android or iOS counterparts
        // of the plugin detect any error in the native layer
        sponsorPayPlugin.OnNativeExceptionReceived += OnSPNativeExceptionReceivedFromSDK;

        // Starts the SponsorPay plugin or SDK for the current platform.
        sponsorPayPlugin.Start(appId, string.Empty, securityToken);

        // Sets the event handlers to be notified when a brand engage
        // request response, result or error is received.
        sponsorPayPlugin.OnBrandEngageRequestResponseReceived
            += OnSPBrandEngageResponseReceived;

        sponsorPayPlugin.OnBrandEngageRequestErrorReceived
            += OnSPBrandEngageErrorReceived;

        sponsorPayPlugin.OnBrandEngageResultReceived
            += OnSPBrandEngageResultReceived;
    }

    public void CanShowVideo(System.Action<bool> handler)
    {
        // A disabled component answers false at once and never contacts the plugin.
        if(!enabled) {
            handler(false);
            return;
        }

        UnityEngine.Debug.Log("CanShowVideo call");

        if(canShowVideoCallback != null && handler != null) {
            UnityEngine.Debug.LogWarning("CanShowVideo calls previously set canShowVideoCallback");

            // The earlier caller is answered false before being replaced, so it is not left
            // waiting for a response that will now go elsewhere.
            var temp = canShowVideoCallback;
            canShowVideoCallback = null;
            temp(false);
        }

        canShowVideoCallback = handler;
        sponsorPayPlugin.RequestBrandEngageOffers(currency, true);

        StartCoroutine(CanShowVideoAwaiter(checkOperationTimeout));
    }

    public void ShowVideoForReward(System.Action<bool> handler)
    {
        if(!enabled) {
            handler(false);
            return;
        }

        UnityEngine.Debug.Log("ShowVideoForReward call");

        if(showVideoForRewardCallback != null && handler != null) {
            UnityEngine.Debug.LogWarning("ShowVideoForReward calls previously set showVideoForRewardCallback");

            var temp = showVideoForRewardCallback;
            showVideoForRewardCallback = null;
            temp(false);
        }

        showVideoForRewardCallback = handler;
        sponsorPayPlugin.StartBrandEngage();
    }

    private IEnumerator CanShowVideoAwaiter(float waitTime)
    {
        var finishTime = UnityEngine.Time.unscaledTime + waitTime;

        // Uses unscaledTime so a paused game (timeScale 0) still times out. The loop stops early
        // once the response handler clears the callback.
        while(canShowVideoCallback != null && UnityEngine.Time.unscaledTime < finishTime) {
            yield return null;
        }

        if(canShowVideoCallback != null) {
            UnityEngine.Debug.LogWarning("Simulating OnSPBrandEngageResponseReceived(false) because of timeout");
            OnSPBrandEngageResponseReceived(false);
        }
    }

    /// <summary>
    /// Event handler for brand engage success event.
    /// </summary>
    /// <param name="offersAvailable">If set to <c>true</c> offers available to show.</param>
    private void OnSPBrandEngageResponseReceived(bool offersAvailable)
    {
        UnityEngine.Debug.Log("OnSPBrandEngageResponseReceived, offersAvailable: " + offersAvailable);

        if(canShowVideoCallback != null) {
            // The field is cleared before invoking, so a late real response after the timeout
            // finds it null, and the handler may start a new check.
            var temp = canShowVideoCallback;
            canShowVideoCallback = null;
            temp(offersAvailable);
        }
        else {
            UnityEngine.Debug.LogWarning("canShowVideoCallback empty. Possibly simulated call was performed and this is actual call");
        }
    }

    private void OnSPBrandEngageErrorReceived(string message)
    {
        UnityEngine.Debug.LogError("OnSPBrandEngageErrorReceived, message: " + message);

        // Only the reward callback is answered here. A pending availability check still ends
        // through its response or its timeout.
        if(showVideoForRewardCallback != null) {
            var temp = showVideoForRewardCallback;
            showVideoForRewardCallback = null;
            temp(false);
        }
        else {
            UnityEngine.Debug.LogError("showVideoForRewardCallback empty");
        }
    }

    private void OnSPBrandEngageResultReceived(string message)
    {
        UnityEngine.Debug.Log("OnSPBrandEngageResultReceived, message: " + message);

        if(showVideoForRewardCallback != null) {
            var temp = showVideoForRewardCallback;
            showVideoForRewardCallback = null;

            // Only a fully watched video earns the reward. Any other result message yields false.
            temp(message == "CLOSE_FINISHED");
        }
        else {
            UnityEngine.Debug.LogError("showVideoForRewardCallback empty");
        }
    }

    private void OnSPNativeExceptionReceivedFromSDK(string exception)
    {
        UnityEngine.Debug.LogError("OnSPNativeExceptionReceivedFromSDK, exception: " + exception);
    }
}
