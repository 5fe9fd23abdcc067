/*
 * Two profile-driven quest conditions: on each profile change they check whether the linked quest
 * or tutorial is completed and, if it is, set progress straight to the required amount.
 */
using System;
using UnityEngine;
using NetworkProtocol;

namespace Balance
{
	public class QuestCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
	{
		public override Type BalanceObjectType { get { return typeof(Quest); } }

		public void OnProfileChange(PlayerProfile profile)
		{
			if (profile.Quests.IsQuestCompleted(this.BalanceObject as Quest))
			{
				CurrentAmount = RequiredAmount;
			}
		}
	}

	public class TutorialCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
	{
		public override Type BalanceObjectType { get { return typeof(Tutorial); } }

		public void OnProfileChange(PlayerProfile profile)
		{
			// Same all-or-nothing rule as above, checked against the profile's tutorial
			// completion.
			if (profile.Quests.IsTutorialCompleted(this.BalanceObject as Tutorial))
			{
				CurrentAmount = RequiredAmount;
			}
		}
	}
}
