using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Server;

/// <summary>
/// The game's analytics events. No analytics service is connected, so the events go nowhere;
/// Params builds the parameters the managers also put into the server's statistics messages.
/// </summary>
public static class Statistics
{
	/// <summary>
	/// Parameters from name/value pairs: Params("card", "Ogre", "level", "3").
	/// </summary>
	public static Dictionary<string, string> Params(params string[] namesAndValues)
	{
		var result = new Dictionary<string, string>();
		for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
		{
			result[namesAndValues[i]] = namesAndValues[i + 1];
		}
		return result;
	}

	public static void PurchaseInApp(PurchaseClientMessage message, PurchaseController.PurchaseGameData gameData, double usdPrice, PlayerProfile profile)
	{
	}

	public static class System
	{
		public static void BalanceLoadStart() { }
		public static void BalanceLoadFinish(long seconds) { }
	}

	public static class GameServer
	{
		public static void LoginStart() { }
		public static void LoginFinish() { }
		public static void LoginError(string reason) { }
		public static void SessionError(string reason) { }
		public static void RequestTime(float seconds) { }
	}

	public static class GameProgress
	{
		public static void TutorialEvent(string eventName) { }
		public static void StartTutorial(string tutorial) { }
		public static void CompleteTutorial(string tutorial) { }
		public static void CompleteQuest(string quest) { }
		public static void CompleteDailyQuest(string quest) { }
		public static void CompleteAchievement(string achievement) { }
		public static void PlayerLevelUp(int level) { }
		public static void AddCard(string card, int cardsCount) { }
		public static void CardLevelUp(string card, int level) { }
		public static void CardRankUp(string card, int rarity) { }
		public static void CardEvolve(string card, int stars) { }
		public static void PriestessChestOpen(int chest) { }
		public static void ActivateSale(string sale) { }
	}
}
