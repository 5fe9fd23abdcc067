/*
 * Builds one clone of a hidden template icon for each hero pack sale that is active or claimable.
 * It does this on enable and again each time the session controller reports a profile update.
 * Clones are placed beside the template under the same parent, and each clone runs its own timer
 * and expiry check.
 */
using NetworkProtocol;
using NetworkProtocol.Sales;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HeroPackSalePanel : MonoBehaviour {

	[SerializeField] protected HeroPackSaleIcon heroPackSaleIcon;

	private List<HeroPackSaleIcon> activeSaleIcons;

	private void Awake() {
		activeSaleIcons = new List<HeroPackSaleIcon>();
		heroPackSaleIcon.gameObject.SetActive(false);
	}

	private void OnEnable() {
		OnProfileUpdated(R.profile);
		if (R.sessionController) {
			R.sessionController.onProfileUpdated += OnProfileUpdated;
		}
	}

	private void OnDisable() {
		if (R.sessionController) {
			R.sessionController.onProfileUpdated -= OnProfileUpdated;
		}
	}

	private void OnProfileUpdated(PlayerProfile profile) {
		RefreshActiveSales(profile);
	}

	private void RefreshActiveSales(PlayerProfile profile) {
		List<HeroPackSale> heroPackSales = profile.Sales.HeroPackSales.FindAll(sale => sale.IsActive(R.time.TrustedTimeUtc) || sale.CanBeClaimed);
		// Drops tracked icons that have been destroyed. Unity's bool conversion treats a destroyed
		// object as false.
		activeSaleIcons.RemoveAll(s => !s);
		var activeSales = activeSaleIcons.Select(s => s.heroPackSale);
		int sameCount = heroPackSales.Intersect(activeSales).Count();
		// The rebuild is skipped when the intersection size equals both counts. For example, with
		// no qualifying sales and no tracked icons, all three counts are 0 and nothing is touched.
		if (sameCount == heroPackSales.Count && sameCount == activeSales.Count()) {
			return;
		}
		// Snapshots the children with ToList before destroying every sibling except the template.
		foreach (Transform child in heroPackSaleIcon.transform.parent.Cast<Transform>().ToList()) {
			if (child == heroPackSaleIcon.transform) {
				continue;
			}
			Destroy(child.gameObject);
		}
		// The template is briefly activated so that its clones start active, then hidden again.
		heroPackSaleIcon.gameObject.SetActive(true);

		foreach (var heroPackSale in heroPackSales) {
			HeroPackSaleIcon heroPackSaleIconObj = Instantiate(heroPackSaleIcon);
			heroPackSaleIconObj.transform.SetParent(heroPackSaleIcon.transform.parent, false);
			heroPackSaleIconObj.Init(heroPackSale);
		}

		heroPackSaleIcon.gameObject.SetActive(false);
	}
}
