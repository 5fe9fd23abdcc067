namespace Balance
{	
	/// <summary>
	/// Example of quest actions that takes one or multiple arguments of different types
	/// </summary>
	public interface IQuestCustomAction : IQuestAction
	{
		/// <summary>
		/// Key and value both arrive as strings; any typed argument must be parsed by the
		/// implementation.
		/// </summary>
		void OnCustomAction( string key, string value );
	}

    /// <summary>
    /// Quest action, invoked manualy
    /// </summary>
    public interface IQuestCrystalsToCoinsCondition : IQuestAction
    {
        void OnCrystalsToCoins();
    }

    public interface IQuestEnhanceItemAction : IQuestAction
    {
        void OnEnhanceItem();
    }

    public interface IQuestFillEnergyAction : IQuestAction
    {
        void OnFillEnergy();
    }

    public interface IQuestSkillAction : IQuestAction
    {
        void OnSkillLevelUp();
    }

    public interface IQuestBuyChestItemAction : IQuestAction
    {
        void OnBuyChest(ChestType gold, long tryNumber);
    }

    /// <summary>
    /// This is not an IQuestAction and holds no friend list: IsMet and CurrentAmount take the list
    /// on every call.
    /// </summary>
    public interface ISocialFriendsRewardCondition
    {
        bool IsMet(NetworkProtocol.SocialFriendList friends);

        int RequiredAmount
        {
            get;
        }

        int CurrentAmount(NetworkProtocol.SocialFriendList friends);
    }

    public interface IQuestSocialFriendsChangeAction : IQuestAction
    {
        void OnSocialFriendsChange(NetworkProtocol.SocialFriendList friends);
    }

    public interface IQuestProfileChangeAction : IQuestAction
    {
        void OnProfileChange(NetworkProtocol.PlayerProfile profile);
    }

    /// <summary>
    /// Base interface of battle type quest action
    /// </summary>
    public interface IQuestBattleAction : IQuestAction
	{
		void OnBattleFinish(BattleResults results);
	}
}
