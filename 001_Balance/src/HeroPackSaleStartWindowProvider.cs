/*
 * Offers, as a main-menu start window, the first active hero pack sale whose start window has not
 * been shown yet, but only when no modal is open. It reports the showing to the rewards service
 * and returns a handle wrapping the window's object.
 */
using NetworkProtocol;
using NetworkProtocol.Sales;
using UnityEngine;

public class HeroPackSaleStartWindowProvider : MonoBehaviour, StartWindows.IStartWindowProvider {

	public StartWindows.IStartWindowHandle ShowStartWindow(StartWindows.StartWindowLocation location) {
		if (location != StartWindows.StartWindowLocation.MainMenu || ControlModal.CurrentModalControl != null) {
			// Returning null means this provider shows nothing at this location.
			return null;
		}

		var heroPackSale = R.profile.Sales.HeroPackSales.Find(s => s.IsActive(R.time.TrustedTimeUtc) && !s.StartWindowShowed);
		if (heroPackSale == null) {
			return null;
		}
		var heroPackSaleWindow = Scene.Instantiate(B.resources.windows.heroPackSaleWindowPrefab);
		heroPackSaleWindow.Init(heroPackSale);
		R.services.rewardsService.HeroPackSaleWindowShown(heroPackSale.SaleRef, heroPackSale.CardRef);
		return new StartWindowGameObjectHandle(heroPackSaleWindow.gameObject);
	}
}
