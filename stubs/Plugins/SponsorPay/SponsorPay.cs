// Stand-in for the SponsorPay (Fyber) rewarded-video plug-in: no offers are available here, so an offer request
// answers that none are, and starting a video answers with an error.
using System;

namespace SponsorPay
{
    public class SponsorPayPlugin
    {
        public event Action<string> OnNativeExceptionReceived;
        public event Action<bool> OnBrandEngageRequestResponseReceived;
        public event Action<string> OnBrandEngageRequestErrorReceived;
        public event Action<string> OnBrandEngageResultReceived;

        public void EnableLogging(bool shouldEnableLogging) { }

        public string Start(string appId, string userId, string securityToken) { return null; }

        public void RequestBrandEngageOffers(string currencyId, bool queryVCS)
        {
            if (OnBrandEngageRequestResponseReceived != null) OnBrandEngageRequestResponseReceived(false);
        }

        public void StartBrandEngage()
        {
            if (OnBrandEngageRequestErrorReceived != null) OnBrandEngageRequestErrorReceived("SponsorPay is not available here");
        }
    }

    public static class SponsorPayPluginMonoBehaviour
    {
        public static SponsorPayPlugin PluginInstance { get; } = new SponsorPayPlugin();
    }
}
