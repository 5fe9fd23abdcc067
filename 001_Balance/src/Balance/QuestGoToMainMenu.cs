/*
 * Quest jump that opens the main menu through MainMenu.OpenMainMenu.
 */
namespace Balance
{
	internal class QuestGoToMainMenu : QuestGoTo
	{
		public override void OnGoTo()
		{
			MainMenu.OpenMainMenu();
		}
	}
}
