/*
 * Finds the VIP level index whose benefits match the predicate and offers it. With no match (-1)
 * only a message is shown. Otherwise a yes/no box names the level, and confirming opens the store,
 * which switches to that level's benefits unless alreadyHasBenefit is set.
 */
using System;
using Balance;

public static class VipStatusOffers
{
	public static void OfferHigherVipStatusIfAvailable(Predicate<GameSettings.VipStatus.Benefits> predicate, bool alreadyHasBenefit = false)
	{
		int level = CollectionExtensions.FindIndex(B.gameSettings.vip.benefits, predicate);
		if (level == -1)
		{
			MessageBox.ShowMessage(LC.T("vip_cannot_be_higher"), delegate
			{
			});
			return;
		}
		MessageBox.YesNo obj = new MessageBox.YesNo();
		obj.messageText = LC.T((!alreadyHasBenefit) ? "vip_level_required" : "vip_can_be_higher", level);
		obj.confirmBtnText = LC.T("yes");
		obj.cancelBtnText = LC.T("no");
		obj.confirmAction = delegate
		{
			StoreWindow storeWindow = SingletonComponent<GameGoTo>.Instance.AddCrystals();
			if (!alreadyHasBenefit)
			{
				storeWindow.OnBenefits(level);
			}
		};
		MessageBox.Show(obj);
	}
}
