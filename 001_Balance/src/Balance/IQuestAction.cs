namespace Balance
{
	/// <summary>
	/// Marker of every quest action interface; quest conditions implement the ones they listen to.
	/// </summary>
	public interface IQuestAction
	{
	}

	/// <summary>
	/// All quest actions at once: what the quest manager hands to the services that report them.
	/// </summary>
	public interface IQuestActions : IQuestProfileChangeAction, IQuestBattleAction, IQuestSkillAction, IQuestFillEnergyAction,
		IQuestEnhanceItemAction, IQuestBuyChestItemAction, IQuestCrystalsToCoinsCondition, IQuestSocialFriendsChangeAction, IQuestCustomAction
	{
	}
}
