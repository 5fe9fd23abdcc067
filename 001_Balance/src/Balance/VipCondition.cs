/*
 * A profile-driven quest condition whose progress mirrors the player's current VIP status value.
 */
using NetworkProtocol;

namespace Balance
{
	public class VipCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
	{
		//------------------------------------------------------------------------
		// IQuestProfileChangeAction implementation
		//------------------------------------------------------------------------
		public void OnProfileChange(PlayerProfile profile)
		{
			// This is a plain assignment, not a maximum, so progress falls again if the status
			// drops.
			CurrentAmount = profile.VipStatus.Status;
		}
	}
}
