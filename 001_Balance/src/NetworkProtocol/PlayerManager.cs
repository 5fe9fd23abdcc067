/*
 * Grows team level and VIP status from incoming experience and VIP points. AddExp applies any
 * active friends experience buff, then levels up as long as experience covers the next
 * requirement. Each level-up refills energy, resets the subscription sale, logs statistics and, on
 * the server, signals social changes at reward levels.
 */
using System;

using NetworkProtocol.Quests;
using NetworkProtocol.Profiles;
using NetworkProtocol.ServerMessages;

namespace NetworkProtocol
{
	public class PlayerManager : ManagerBase
	{
		public PlayerManager(ILocalServicesEnvironment env) : base(env) {}


		public void AddExp(int amount)
		{
			if(amount < 0) {
				throw new Exception("[PlayerManager] exp negative value");
			}

			// Experience is added only while the level is at or below the configured maximum. The
			// friends buff multiplies the amount and truncates the result to an int.
			if(env.Profile.Level <= B.gameSettings.maxTeamLevel) {
				if(B.gameSettings.friends.HasTeamExperienceModifier(env.Profile.SocialFriends.ExpBuff, env.TrustedTime)) {
					env.Profile.Experience += (int)(amount * B.gameSettings.friends.GetTeamExperienceModifier(env.Profile.SocialFriends.ExpBuff));
				} else {
					env.Profile.Experience += amount;
				}
			}

			var expForNextLevel = B.gameSettings.teamExpByLevel.GetExperience(env.Profile.Level);
			// Example: at level 5 with 90 experience, a requirement of 100 and 30 added,
			// experience reaches 120, becomes 20 at level 6, and the requirement is looked up
			// again. At the maximum level, experience is capped at the requirement instead.
			while(env.Profile.Experience >= expForNextLevel) {
				if(env.Profile.Level == B.gameSettings.maxTeamLevel) {
					env.Profile.Experience = expForNextLevel;
					break;
				} else {
					env.Profile.Experience -= expForNextLevel;

					env.Profile.Level += 1;

					env.Profile.Statistics.LastLevelUpTimestamp = env.TrustedTime.ToUnixTimestamp();
					env.SalesManager.ResetSubscriptionSale();

					// The energy granted only tops up to the maximum: with 30 energy and a maximum
					// of 50, it grants 20. At or above the maximum it grants 0.
					int energyAmount = env.Profile.Energy.Value < env.EnergyManager.MaxValue ? env.EnergyManager.MaxValue - env.Profile.Energy.Value : 0;
					env.EnergyManager.AddEnergyReward(energyAmount);
					LogStatisticMessage(StatisticsMessageType.Earn, new Currency {
						Type = CurrencyType.Energy,
						Free = energyAmount,
					}, "LevelUp");

					expForNextLevel = B.gameSettings.teamExpByLevel.GetExperience(env.Profile.Level);

					if(env.IsServer && B.gameSettings.friends.socialFriendsRewards.FindIndex(x => x.level == env.Profile.Level) != -1) {
						env.ServerMessageBox.Add(new SocialInfoChangedServerMessage());
					}

					Statistics.GameProgress.PlayerLevelUp(env.Profile.Level);
				}
			}

			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddHardCurrencyVipPoints(int amount)
		{
			if(amount < 0) {
				throw new Exception("[PlayerManager] currency negative value");
			}

			env.Profile.VipStatus.HardCurrencyAmount += amount;

			CheckProfileVipLevel();
		}

		public void AddVipPoints(int amount)
		{
			if(amount < 0) {
				throw new Exception("[PlayerManager] currency negative value");
			}

			env.Profile.VipStatus.FreeVipPointsAmount += amount;

			CheckProfileVipLevel();
		}

		private void CheckProfileVipLevel()
		{
			// Can raise the status several tiers in one call, stopping at the last configured
			// tier. Quest tracking is notified once per tier.
			while((env.Profile.VipStatus.Status < B.gameSettings.vip.Length - 1) && (B.gameSettings.vip[env.Profile.VipStatus.Status+1].currencyForUnlock <= env.Profile.VipStatus.VipPointsAmount)) {
				env.Profile.VipStatus.Status += 1;

				env.QuestActions.OnProfileChange(env.Profile);
			}
		}
	}
}
