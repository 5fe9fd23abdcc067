/*
 * Defines tutorials as data: static quest trigger conditions, UI conditions and actions. A
 * settings object holds the per-tutorial enabled flags.
 */
using System;
using Balance.TutorialActions;
using Balance.TutorialUIConditions;
using FullInspector;
using UnityEngine;
using NetworkProtocol;
using System.Linq;
using DG.Tweening;

namespace Balance
{
	public class Tutorial : BalanceObject<Tutorial>
	{

		public bool debug;

		[StaticQuestConditionsOnly]
		public QuestConditionContainer[] triggerConditions;

		public TutorialUIConditionBase[] uiConditions;
		public TutorialActionBase[] actions;
	}

	public class TutorialSettings : BalanceObject<TutorialSettings>
	{

		public TutorialEnableSettings[] tutorials;

		[Serializable]
		public class TutorialEnableSettings
		{
			public Tutorial tutorial;
			public bool enabled;
		}


		[InspectorButton, InspectorOrder(0)]
		void RefreshTutorList()
		{
			// Rebuilds the list from every loaded Tutorial with all entries enabled. This replaces
			// the existing array, so any earlier disabled flags are lost.
			tutorials = BalanceObject<Tutorial>.GetAll().Select(t => new TutorialSettings.TutorialEnableSettings { tutorial = t, enabled = true }).ToArray();
		}
	}
}
