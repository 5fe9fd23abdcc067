// Stand-in for the VK (Vkontakte) SDK for Unity: VK is not available here. Init calls back at once, login fails
// and nobody is ever logged in.
using System;

namespace Vkontakte.Unity
{
    public class VKLoginResult
    {
        public bool Success { get; private set; }
        public string UserId { get; private set; }
        public string AccessToken { get; private set; }
    }

    public static class VK
    {
        public static bool IsLoggedIn { get { return false; } }

        public static void Init(Action onInitComplete)
        {
            if (onInitComplete != null) onInitComplete();
        }

        public static void LogIn(string scope, bool allowUI, Action<VKLoginResult> callback)
        {
            if (callback != null) callback(new VKLoginResult());
        }

        public static void LogOut() { }
    }
}
