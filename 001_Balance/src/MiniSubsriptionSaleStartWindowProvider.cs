/*
 * Shows the mini subscription window once as a main-menu start window, only when no modal is open
 * and the sale can be shown. The local "MiniSubscriptionActivated" flag must be unset, and setting
 * it makes every later call return null.
 */
using NetworkProtocol;
using NetworkProtocol.Sales;
using UnityEngine;

public class MiniSubsriptionSaleStartWindowProvider : MonoBehaviour, StartWindows.IStartWindowProvider {

	public StartWindows.IStartWindowHandle ShowStartWindow(StartWindows.StartWindowLocation location) {
		if (location != StartWindows.StartWindowLocation.MainMenu || ControlModal.CurrentModalControl != null) {
			return null;
		}
        if (!B.gameSettings.sales.subscriptionSale.CanShowSale(R.profile, R.time.TrustedTime))
        {
            return null;
        }
        if (!R.localStorage.GetBool ("MiniSubscriptionActivated")) {
			var heroPackSaleWindow = Scene.Instantiate(B.resources.windows.miniSubscriptionSaleWindowPrefab);
			heroPackSaleWindow.Init();
			R.localStorage.SetBool ("MiniSubscriptionActivated", true);
			return new StartWindowGameObjectHandle(heroPackSaleWindow.gameObject);
		}
        return null;
	}
}
