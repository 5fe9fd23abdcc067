/*
 * Battle tutorial action that starts a given campaign level with the five most powerful deck
 * cards. The player picks Elite or Normal mode from the level's type. It then walks the map stages
 * to turn the level into a stage index and a level index, which the profile resolves for
 * StartCampaignBattle.
 */
using System;
using System.Linq;
using FullInspector;
using NetworkProtocol;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Battle/Start Campaign battle with strongest cards")]
	public class StartCampaignBattleWithStrongestCards : RepeatableTutorialAction {
		public CampaignLevel level;
	}

	public class StartCampaignBattleWithStrongestCardsPlayer : TutorialActionSimplePlayer<StartCampaignBattleWithStrongestCards> {
		public override void PlayAction(StartCampaignBattleWithStrongestCards action) {
			if (action.level == null) {
				LogModule<LogModuleConfigs.Tutorial>.e("Campaign level to start is not specified");
				return;
			}

			var mode = action.level is EliteCampaignLevel ? NetworkProtocol.Campaign.Mode.Elite : NetworkProtocol.Campaign.Mode.Normal;

			var sortedCards = R.profile.Deck.Cards.ToList();
			// Comparing y against x sorts power from high to low. With x at 10 and y at 30, 30 -
			// 10 = 20 > 0, so 10 goes after 30.
			sortedCards.Sort((x, y) => y.stats.power - x.stats.power);
			
			const int heroPartyLength = 5;
			// A deck with fewer than five cards sends all of them.
			var battleHeroesCardIds = sortedCards.Take(heroPartyLength).Select(ci => ci.NetworkId).ToList();

			int stageIndex = 0;
			foreach (var stage in B.gameSettings.map.stages) {
				int stageLevelIndex = 0;
				foreach (var entry in stage.entries) {
					var entryLevel = mode == NetworkProtocol.Campaign.Mode.Elite ? entry.eliteLevel : entry.normalLevel;
					// The first matching entry wins, and its loop positions are the indices passed
					// to GetCampaignLevel.
					var actionLevelIsCurrentEntryLevel = entryLevel.Equals(action.level);

					if (actionLevelIsCurrentEntryLevel) {
						var stageLevel = R.profile.GetCampaignLevel(stageIndex, stageLevelIndex, mode);
						R.battleController.StartCampaignBattle(battleHeroesCardIds, stageLevel);
						return;
					}

					stageLevelIndex++;
				}
				stageIndex++;
			}

			// Reached only when no entry of the chosen mode equals the level, so no battle starts.
			LogModule<LogModuleConfigs.Tutorial>.e("Campaign level to start is not found");
		}
	}
}
