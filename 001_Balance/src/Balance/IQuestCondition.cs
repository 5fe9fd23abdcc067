using System;
using System.Linq;
using NetworkProtocol;
using NetworkProtocol.Quests;

namespace Balance
{
	/// <summary>
	/// Quest Condition Interface
	/// </summary>
	public interface IQuestCondition 
	{
		/// <summary>
		/// Indicates if the condition was satisfied
		/// </summary>
		bool IsMet
		{
			get;
		}

        /// <summary>
        /// Current quest progress
        /// </summary>
        int CurrentAmount
        {
            // Progress is a pair of ints, such as 3 of 5. The interface itself does not tie IsMet
            // to them.
            get;
        }

        /// <summary>
        /// How many times player should play to complete the quest
        /// </summary>
        int RequiredAmount
        {
            get;
        }

        /// <summary>
        /// The object that quest based on
        /// </summary>
        BalanceObject BalanceObject
        {
            get;
        }

        /// <summary>
        /// Initialize condition from the quest instance on player
        /// </summary>
        /// <param name="instance"></param>
        void Init(ConditionInstance instance);

        /// <summary>
        /// Gives the expected BalanceObject type even before Init has supplied an instance.
        /// </summary>
        Type BalanceObjectType
        {
            get;
        }
    }	
}
