/*
 * Battle tutorial action that sets IsImmortal on the tutorial battle card with cardId to
 * makeImmortal, and its player applies it directly.
 */
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Battle/Switch Card Immortality")]
	public class CardImmortalitySwitch : RepeatableTutorialAction {
		public CardId cardId;
		public bool makeImmortal;
	}

	public class CardImmortalitySwitchPlayer : TutorialActionSimplePlayer<CardImmortalitySwitch> {
		public override void PlayAction(CardImmortalitySwitch action) {
			var tutorialBattleField = R.battleController.TutorialBattleField;
			var battleCard = tutorialBattleField.battleSimContext.GetBattleCard(action.cardId);
			battleCard.IsImmortal = action.makeImmortal;
		}
	}
}
