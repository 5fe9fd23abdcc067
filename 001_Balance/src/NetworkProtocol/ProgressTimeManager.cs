/*
 * Runs two daily resets, one general and one for the arena, each keyed by a named event timestamp
 * stored in the profile's quest events. A reset is due when its event is missing or at least a day
 * old by trusted time. The general reset syncs subscriptions, then clears daily counters across
 * campaign, crusade, chat, chests, challenges, energy buying, Midas, skill points, rewards, shops
 * and spend-hard-currency progress.
 */
using UnityEngine;

using NetworkProtocol.Quests;
using NetworkProtocol.Challenges;
using NetworkProtocol.Profiles;
using System;
using NetworkProtocol.Shops;
using NetworkProtocol.ServerMessages;

namespace NetworkProtocol
{
	public class ProgressTimeManager : ManagerBase, ITimeBasedManager
	{
		private const string dailyResetEvent = "dailyResetEvent";

		public const string arenaDailyResetEvent = "arenaDailyResetEvent";

		public ProgressTimeManager(ILocalServicesEnvironment env) : base(env) {}


		private bool ShouldRefresh()
		{
			return ShouldRefresh(dailyResetEvent) || ShouldRefresh(arenaDailyResetEvent);
		}

		bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
		{
			return ShouldRefresh();
		}

		void ITimeBasedManager.RefreshTimeBasedManager()
		{
			if(ShouldRefresh(dailyResetEvent)) {
				// The timestamp is updated before the resets run, so a second refresh in the same
				// period finds nothing due.
				UpdateEventTime(dailyResetEvent, B.gameSettings.timeZone.resetHour);

				// _FIRST_ sync subscription:
				env.MoneyManager.SyncSubsriptions();

				ResetCampaign();
				ResetCrusade();
				ResetChatMessages();
				ResetBronzeChest();
				ResetChallenges();
				ResetBuyEnergyRestorationTimer();
				ResetMidas();
				ResetSkillPoints();
				ResetRewards();
				ResetShops();
				ResetSpendHardCurrency();
			}

			if(ShouldRefresh(arenaDailyResetEvent)) {
				UpdateEventTime(arenaDailyResetEvent, B.gameSettings.timeZone.arenaResetHour);

				ResetArena();
			}
		}

		/// <summary>
		/// A missing event counts as due, so a new profile resets on its first check.
		/// </summary>
		private bool ShouldRefresh(string resetEventName)
		{
			var resetEvent = env.Profile.Quests.Events.Find(x => x.Name == resetEventName);
			if(resetEvent == null) {
				return true;
			}

			var lastEventTime = resetEvent.Timestamp.ToDateTimeFromUnixTimestamp();
			if((lastEventTime + TimeSpan.FromDays(1.0f)) <= env.TrustedTime) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Stores the most recent reset boundary rather than the current time, so later checks line
		/// up with the configured hour. Example: with reset hour 4 and a current time of 02:00 on
		/// day D, it stores D-1 at 04:00, making the next reset due at D 04:00.
		/// </summary>
		private void UpdateEventTime(string resetEventName, int hour)
		{
			var resetEvent = env.Profile.Quests.Events.Find(x => x.Name == resetEventName);
			if(resetEvent == null) {
				resetEvent = new EventTimestampInstance();
				resetEvent.Name = resetEventName;

				env.Profile.Quests.Events.Add(resetEvent);
			}

			var resetTimestampTime = TimeSpan.FromHours(hour).TimeOfDay();

			var todayTimestamp = env.TrustedTime;
			if(todayTimestamp.TimeOfDay < resetTimestampTime) {
				resetEvent.Timestamp = (env.TrustedTime.Date - TimeSpan.FromDays(1.0f) + resetTimestampTime).ToUnixTimestamp();
			} else {
				resetEvent.Timestamp = (env.TrustedTime.Date + resetTimestampTime).ToUnixTimestamp();
			}
		}

		private void ResetCampaign()
		{
			foreach(var i in env.Profile.EliteCampaign.Levels) {
				i.Attempts = 0;
				i.ResetAttempts = 0;
			}
		}

		private void ResetCrusade()
		{
			env.Profile.Multiplayer.Crusade.ResetAttempts = 0;
		}

		private void ResetArena()
		{
			env.Profile.Multiplayer.Arena.ResetAttempts = 0;
			env.Profile.Multiplayer.Arena.Timer.Consumed = 0;
			env.Profile.Multiplayer.Arena.Timer.Value = B.gameSettings.arena.maxAttempsInRow;
			env.Profile.Multiplayer.Arena.Timer.Timestamp = env.TrustedTime.ToUnixTimestamp();
		}

		private void ResetChatMessages()
		{
			// Max keeps any leftover count above the daily allowance instead of lowering it.
			env.Profile.Chat.MessagesLeft = Mathf.Max(env.Profile.Chat.MessagesLeft, B.gameSettings.chat.worldChatMaxMessages);
		}

		private void ResetBronzeChest()
		{
			env.Profile.ChestShop.BronzeChestTimer.Consumed = 0;
		}

		private void ResetChallenges()
		{
			foreach(var i in env.Profile.Challenges.Challenges) {
				i.Timer.Consumed = 0;
			}
		}

		private void ResetBuyEnergyRestorationTimer()
		{
			env.ShopManager.energyBuyCountRestoreTimer.Timer.Consumed = 0;
			env.ShopManager.energyBuyCountRestoreTimer.Timer.Value = B.gameSettings.shops.endurance.maxAvailableCount;
			env.ShopManager.energyBuyCountRestoreTimer.Timer.Timestamp = env.TrustedTime.ToUnixTimestamp();
		}

		private void ResetMidas()
		{
			env.Profile.Midas.Consumed = 0;
		}

		private void ResetSkillPoints()
		{
			env.Profile.SkillPoints.ResetAttempts = 0;
			// The daily skill point pool is the base maximum plus the bonus for the current VIP
			// tier.
			env.Profile.SkillPoints.Value = B.gameSettings.maxSkillPoints + B.gameSettings.vip[env.Profile.VipStatus].additionalSkillPoints;
			env.Profile.SkillPoints.Timestamp = env.TrustedTime.ToUnixTimestamp();
		}

		private void ResetRewards()
		{
			env.RewardsManager.OnNextDay();
		}

		private void ResetShops()
		{
			foreach(var i in env.ShopManager.shops) {
				i.RefreshTimes = 0;
			}
		}

		/// <summary>
		/// When a reward has already been received, the spent total restarts at that reward's
		/// threshold rather than at zero.
		/// </summary>
		private void ResetSpendHardCurrency()
		{
			env.Profile.SpendHardCurrency.TotalSpended = 0;
			env.Profile.SpendHardCurrency.CurrentAmount = 0;
			if(env.Profile.SpendHardCurrency.LastRewardRecieved >= 0) {
				env.Profile.SpendHardCurrency.TotalSpended = B.gameSettings.spendHardCurrency.rewards[env.Profile.SpendHardCurrency.LastRewardRecieved].spendHardCurrencyAmount;
			}
		}

	}
}
