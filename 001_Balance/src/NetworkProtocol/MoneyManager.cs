/*
 * Moves currency in and out of the profile wallet and applies verified in-app purchases. Spend,
 * Earn and Buy each reject negative input with an exception, change the wallet, notify quest
 * tracking through OnProfileChange and log a statistics message. ApplyHardPurchase takes a queued
 * purchase message, decodes its developer payload into game data and grants currency, subscription
 * time or sale progress depending on the store item type. SyncSubsriptions clears an expired
 * subscription.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


using FullSerializer;

using NetworkProtocol.Server;
using NetworkProtocol.ServerMessages;
using NetworkProtocol.Shops;
using NetworkProtocol.Profiles;
using NetworkProtocol.Sales;

namespace NetworkProtocol
{
	public class MoneyManager : ManagerBase
	{
		public MoneyManager(ILocalServicesEnvironment env) : base(env) {}


		private void CheckNegative(Currency m)
		{
			if(m.Free < 0 || m.Paid < 0) {
				throw new Exception("[Currency] negative value");
			}
		}

		/// <summary>
		/// Wraps the amount as free currency of the given type and defers to the Currency overload.
		/// </summary>
		public void Spend(int amount, CurrencyType type, string action, Dictionary<string, string> parameters = null)
		{
			var money = new Currency {
				Type = type,
				Free = amount,
			};
			Spend(money, action, parameters);
		}

		/// <summary>
		/// Checks affordability against the wallet for the currency's type, then takes the cost
		/// from free balance first and covers any shortfall from paid balance.
		/// </summary>
		public void Spend(Currency m, string action, Dictionary<string, string> parameters = null)
		{
			CheckNegative(m);

			var wallet = env.Profile.Wallet[m.Type];
			if(wallet < m) {
				throw new Exception("[Money.Spend] not enough value");
			}

			// Spending the configured hard currency type also advances the spend-hard-currency
			// progress.
			if(m.Type == B.gameSettings.spendHardCurrency.hardCurrencyType) {
				env.Profile.SpendHardCurrency.CurrentAmount += (int)m.Amount;
			}

			// Example: with Free 30 and Paid 50, spending 50 leaves Free at -20. The block then
			// moves that deficit to Paid, giving Paid 30 and Free 0.
			wallet.Free -= m.Amount;
			if(wallet.Free < 0) {
				wallet.Paid += wallet.Free;
				wallet.Free = 0;
			}

			LogStatisticMessage(StatisticsMessageType.Spend, m, action, parameters);

			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void Earn(Balance.CurrencyItem m, int amount, string action, Dictionary<string, string> parameters = null)
		{
			Currency money = new Currency {
				Type = m.type,
				Free = amount,
			};
			Earn(money, action, parameters);
		}

		/// <summary>
		/// All earned currency goes to the free balance of its type, even if the given Currency has
		/// a paid part.
		/// </summary>
		public void Earn(Currency m, string action, Dictionary<string, string> parameters = null)
		{
			CheckNegative(m);

			env.Profile.Wallet[m.Type].Free += m.Amount;

			env.QuestActions.OnProfileChange(env.Profile);
			LogStatisticMessage(StatisticsMessageType.Earn, m, action, parameters);
		}

		public void Earn(int amount, CurrencyType type, string action, Dictionary<string, string> parameters = null)
		{
			var money = new Currency {
				Type = type,
				Free = amount,
			};
			Earn(money, action, parameters);
		}

		/// <summary>
		/// Apply purchase. This method is supposed to be called on VERIFIED purchases. Assumes ValidationResult == ValidationResult.Ok
		/// </summary>
		public void ApplyHardPurchase(long messageId)
		{
			// The message is removed from the box before validation, so a failed purchase is
			// discarded rather than retried.
			var m = env.ClientMessageBox.GetAndRemove<PurchaseClientMessage>(messageId).m;

			if(m.ValidationResult != PurchaseValidationResult.Ok) {
				return;
			}

			var purchaseGameData = ParseDeveloperPayload(m.Purchase.DeveloperPayload);

			var price = B.store.GetUSDTrackingPrice(m.Purchase.Sku);
			env.Profile.Wallet.HardUsdSpent += price;
			Statistics.PurchaseInApp(m, purchaseGameData, price, env.Profile);

			var item = B.store.GetHardStoreItem(m.Purchase.Sku);

			// A one-time offer counts only the first time its product id is bought. On a repeat,
			// the flag is cleared so FullAmount computes the amount without the offer.
			if(purchaseGameData.currencyItemOneTimeOffer && !env.Profile.VipStatus.BoughtOneTimeOffers.Contains(item.productId)) {
				env.Profile.VipStatus.BoughtOneTimeOffers.Add(item.productId);
			} else {
				purchaseGameData.currencyItemOneTimeOffer = false;
			}

			if(item is Balance.HardCurrencyItem) {
				var ci = item as Balance.HardCurrencyItem;

				// Purchased currency goes through Buy and lands in the paid balance. VIP points
				// come from the base amount only.
				env.MoneyManager.Buy(ci.FullAmount(env.Profile, purchaseGameData.currencyItemOneTimeOffer), ci.type, "ApplyHardPurchase", Statistics.Params("purchaseId", item.productId));
				env.PlayerManager.AddHardCurrencyVipPoints(ci.BaseAmount(env.Profile));
			}

			if(item is Balance.HardSubscriptionItem) {
				var si = item as Balance.HardSubscriptionItem;
				var upgrade = si as Balance.HardSubscriptionUpgradeItem;

				// Upgrade items only change the upgrade level. A plain subscription extends an
				// active one, or else starts from the current trusted time and resets the upgrade
				// level.
				if(upgrade != null) {
					env.Profile.VipStatus.UpgradeLevel = upgrade.upgradeLevel;
				} else {
					if(env.Profile.VipStatus.HasSubscription) {
						env.Profile.VipStatus.SubsriptionTimestamp += si.duration.timeSpan.ToUnixTimestamp();
					} else {
						env.Profile.VipStatus.SubsriptionTimestamp = (env.TrustedTime + si.duration.timeSpan).ToUnixTimestamp();
						env.Profile.VipStatus.UpgradeLevel = 0;
					}

					env.Profile.VipStatus.HasSubscription = true;
				}
			}

			if(item is Balance.HardSubscriptionMiniItem) {
				env.Profile.Sales.SubscriptionSale.BoughtTimes++;
				env.LocalStorage.SetBool("MiniSubscriptionActivated", false);
			}

			// The matching sale is found by comparing the sale's card with the card named in the
			// game data. PackIndex records where this item sits in that sale's pack list.
			if(item is Balance.HardHeroPackItem) {
				var heroPackSale = env.Profile.Sales.HeroPackSales.Find(sale => {
					return sale.card == Balance.BalanceObject<Balance.Card>.Get(purchaseGameData.heroPackHeroName);
				});

				if(heroPackSale != null) {
					heroPackSale.BoughtTimes++;
					heroPackSale.PackIndex = heroPackSale.sale.hardHeroPackItems.FindIndex(x => x == item);
				} else {
					Log.e("Can't mark hero pack sale as bought, because hero pack sale not found for hero: {0}", purchaseGameData.heroPackHeroName);
				}
			}

			env.QuestActions.OnProfileChange(env.Profile);
		}

		/// <summary>
		/// Falls back to default game data whenever the payload carries none. When the
		/// "oneTimeOffer" key is present it returns only that flag. Otherwise it deserializes the
		/// nested JSON stored under "gameData", returning defaults if that key is missing or the
		/// inner parse fails.
		/// </summary>
		private static PurchaseController.PurchaseGameData ParseDeveloperPayload(string developerPayloadJson)
		{
			InAppPurchaseManager.DeveloperPayload payload;
			var sr = fsJsonSerializer.TryDeserialize(developerPayloadJson, out payload);
			if(sr.Failed) {
				Log.e("Failed to deserialize developer payload for inapp: {0}", sr.FormattedMessages);
			}

			if(payload.gameData == null) {
				return new PurchaseController.PurchaseGameData();
			}

			var gameData = new PurchaseController.PurchaseGameData();

			if(payload.gameData.ContainsKey("oneTimeOffer")) {
				gameData.currencyItemOneTimeOffer = true;

				return gameData;
			}

			string s;
			if(!payload.gameData.TryGetValue("gameData", out s)) {
				return gameData;
			}

			sr = fsJsonSerializer.TryDeserialize(s, out gameData);

			if(sr.Failed || gameData == null) {
				Log.e("Failed to deserialize purchase game data for inapp: {0}", sr.FormattedMessages);

				return new PurchaseController.PurchaseGameData();
			}

			return gameData;
		}

		/// <summary>
		/// Unlike Earn, Buy credits the paid balance. It counts toward spend-hard-currency progress
		/// only when the settings enable that for the hard currency type.
		/// </summary>
		public void Buy(int amount, CurrencyType type, string action, Dictionary<string, string> parameters = null)
		{
			if(amount < 0) {
				throw new Exception("[Money.Buy] negative value");
			}

			env.Profile.Wallet[type].Paid += amount;

			if(B.gameSettings.spendHardCurrency.giveForBuyHardCurrency && type == B.gameSettings.spendHardCurrency.hardCurrencyType) {
				env.Profile.SpendHardCurrency.CurrentAmount += amount;
			}

			env.QuestActions.OnProfileChange(env.Profile);
			LogStatisticMessage(StatisticsMessageType.Buy, new Currency {
				Type = type,
				Paid = amount,
			}, action, parameters);
		}

		/// <summary>
		/// Compares the stored subscription end against trusted time. An expired subscription also
		/// loses its upgrade level.
		/// </summary>
		public void SyncSubsriptions()
		{
			if(env.Profile.VipStatus.SubsriptionTimestamp < env.TrustedTime.ToUnixTimestamp()) {
				env.Profile.VipStatus.HasSubscription = false;
				env.Profile.VipStatus.UpgradeLevel = 0;
			}
		}
	}
}
