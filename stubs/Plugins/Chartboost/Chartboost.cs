// Stand-in for the Chartboost ads SDK: there are no ads here, so nothing is shown.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation MainMenu = new CBLocation();
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) { }
    }
}
