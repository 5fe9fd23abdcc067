// Stand-in for the WelleRex analytics SDK's event sender: only the platform name its event URLs carry.
using UnityEngine;

namespace WelleRex {
    public static class WelleRexSender {
        public static string GetPlatformName() {
            return Application.platform.ToString();
        }
    }
}
