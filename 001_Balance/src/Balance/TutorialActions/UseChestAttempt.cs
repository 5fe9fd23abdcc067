/*
 * Transaction tutorial action that names the chest type it concerns.
 */
namespace Balance.TutorialActions
{
	public class UseChestAttempt : TransactionTutorialAction
	{
		public ChestType chestType;
	}
}
