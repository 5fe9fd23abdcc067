using System;
using System.Collections.Generic;
using NetworkProtocol.Server;
using NetworkProtocol.ServerMessages;

namespace NetworkProtocol
{
	/// <summary>
	/// What the local services and managers work on: the profile, its message boxes, trusted time
	/// and the managers. The same logic runs on the client and, replaying transactions, on the
	/// server (IsServer).
	/// </summary>
	public interface ILocalServicesEnvironment
	{
		PlayerProfile Profile { get; }
		bool IsServer { get; }
		bool IsTestUser { get; }

		DateTime TrustedTime { get; }
		DateTime TrustedTimeUtc { get; }

		IServicesClientMessageBox ClientMessageBox { get; }
		ServerMessageBox ServerMessageBox { get; }
		LocalStorage LocalStorage { get; }

		Balance.IQuestActions QuestActions { get; }
		QuestManager QuestManager { get; }
		InventoryManager InventoryManager { get; }
		MoneyManager MoneyManager { get; }
		CardManager CardManager { get; }
		PlayerManager PlayerManager { get; }
		CampaignManager CampaignManager { get; }
		EnergyManager EnergyManager { get; }
		SkillPointsManager SkillPointsManager { get; }
		ArenaTimeManager ArenaTimeManager { get; }
		ShopManager ShopManager { get; }
		ChestShopManager ChestShopManager { get; }
		SalesManager SalesManager { get; }
		RewardsManager RewardsManager { get; }
		ChallengesManager ChallengesManager { get; }
		SocialFriendsManager SocialManager { get; }

		IEnumerable<ITimeBasedManager> TimeBasedManagers { get; }
		IEnumerable<IClientMessageHandler> ClientMessageHandlers { get; }
	}
}
