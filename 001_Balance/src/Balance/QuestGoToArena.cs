/*
 * Quest jump that calls OnLoveHouse on the scene's MainMenu, doing nothing when none is found.
 */
using UnityEngine;

namespace Balance
{
	internal class QuestGoToArena : QuestGoTo
	{
		public override void OnGoTo()
		{
			MainMenu mainMenu = Object.FindObjectOfType<MainMenu>();
			if (mainMenu != null) 
			{
				mainMenu.OnLoveHouse();
			}
		}
	}
}
