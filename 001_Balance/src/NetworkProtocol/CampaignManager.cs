/*
 * Runs a player's campaign progression in normal and elite modes, reading and writing level
 * records in the profile's campaign data. ApplyCampaignProgress is the entry point after a win: it
 * records stars and attempts, then goes through either the normal path or the elite path to unlock
 * further levels. The normal path also makes the elite copy of each cleared level available via
 * SyncElite. Both paths end with a quest notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Campaign;
using NetworkProtocol.Battle;


namespace NetworkProtocol
{
	public class CampaignManager : ManagerBase
	{
		public CampaignManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		public void IncrementStageLevelAttemps(LevelBalanceRef levelDetail)
		{
			var campaignInfo = env.Profile.CampaignMode (levelDetail.Mode);
			// The level record is looked up by the reference, so the attempt count below is stored
			// on the profile.
			var level = campaignInfo [levelDetail];
			level.Attempts += 1;
			// The attempt is recorded before the limit is checked, so the throwing call still
			// leaves the incremented count. For example, with a limit of 3, the fourth call raises
			// the count to 4 and then throws.
			if (levelDetail.Mode == NetworkProtocol.Campaign.Mode.Elite 
				&& level.Attempts > B.gameSettings.campaign.eliteAttemps) {
				throw new Exception ("Elite Campaign attempts exceeded");
			}
		}

		public void SetCurrentCampaignStage(NetworkProtocol.Campaign.Mode modeType, int stage)
		{
			var campaignInfo = env.Profile.CampaignMode (modeType);
			var map = B.gameSettings.map;
			// If the profile level is below the stage's unlock level for this mode, the request is
			// ignored without an error.
			if (env.Profile.Level >= map.stages[stage].GetUnlockLevel(modeType))
				campaignInfo.CurrentStage = stage;
		}


		public void AddExperienceForCampaignBattle(CampaignBattle battle, CampaignBattleContext runContext)
		{
			// The level's experience is split evenly over the deck with integer division, so any
			// remainder is lost. For example, 100 experience over 3 cards gives 33 to each card.
			int expirience = B.gameSettings.campaign.GetExpirience (battle.LevelDetail) / runContext.PlayerDeck.Cards.Count;
			foreach (var card in runContext.PlayerDeck.Cards)
				env.CardManager.AddExp (card.NetworkId, expirience);
		}

		public void ApplyCampaignProgress(CampaignBattle battle, int stars)
		{
			var levelRef = battle.LevelDetail;
			var level = env.Profile.CampaignMode (levelRef.Mode) [levelRef];
			// Keeps the best result, so a replay with fewer stars never lowers the recorded stars.
			level.Stars = Math.Max (level.Stars, stars);
			level.Attempts++;

			if (levelRef.Mode == NetworkProtocol.Campaign.Mode.Normal)
				ProgressNormalCampaignLevels (levelRef);
			else
				ProgressEliteCampaignLevels (levelRef);

			env.QuestActions.OnProfileChange(env.Profile);
		}

		private void ProgressNormalCampaignLevels(LevelBalanceRef levelRef)
		{
		    // Reports an analytics event on finishing level 3 of stage 0, where the analytics
		    // platform is supported.
		    if (levelRef.Stage == 0 && levelRef.Level == 3 && AppsFlyer.IsSupported)
		    {
		        Dictionary<string, string> dictionary = new Dictionary<string, string>();
		        dictionary["eventName"] = "1";
		        AppsFlyer.trackRichEvent("Level_Mill_Finish", dictionary);

		    }

			var next = levelRef.GetNextLevel ();
			if (next != null) 
			{
			    var current = env.Profile.GetCampaignLevel(levelRef);
				// Progress is only allowed from a level the profile already holds and has
				// unlocked.
				if (current.NotFouned || !current.Available)
					throw new ArgumentOutOfRangeException ("[Campaign Stage] not allowed stage or level");
				var nextLvl = env.Profile.GetCampaignLevel(next);
				// A next level not yet in the profile is added to the normal levels and marked
				// found and available. An existing record is left as it is.
				if (nextLvl.NotFouned) 
				{
					env.Profile.CampaignMode(NetworkProtocol.Campaign.Mode.Normal).Levels.Add(nextLvl);
					nextLvl.NotFouned = false;
					nextLvl.Available = true;
				}

                // Works on a copy because SyncElite switches the reference's mode to elite.
                SyncElite(levelRef.Copy());
			}
		}

        private void SyncElite(LevelBalanceRef levelRef)
        {
			levelRef.Mode = NetworkProtocol.Campaign.Mode.Elite;
		    var level = env.Profile.GetCampaignLevel(levelRef);
			// Only replayable map entries get an elite version. It is available when there is no
			// earlier elite level, or when that earlier level has at least one star.
			if (levelRef.mapEntry.replayable)
		    {
                var prevLevel = levelRef.GetPrevEliteLevel();
                level.Available = (prevLevel == null) || (env.Profile.GetCampaignLevel(prevLevel).Stars > 0);

			    // The record is added to the elite list only once. Later calls update only its
			    // availability.
			    if (level.NotFouned)
			    {
				    env.Profile.CampaignMode(NetworkProtocol.Campaign.Mode.Elite).Levels.Add(level);
				    level.NotFouned = false;
			    }
            }
		}

		private void ProgressEliteCampaignLevels(LevelBalanceRef levelRef)
		{
			SoulGemItem soulGem = levelRef.mapEntry.eliteLevel.soulGem;
			// The hero is matched by the card its soul gem belongs to. If the deck has no such
			// card, nothing is counted.
			var hero = env.Profile.Deck.Cards.Find(x => x.card == soulGem.card);

            if (hero != null)
            {
                int houredCount = 0;
                string id = hero.NetworkId.ToString();

                env.Profile.SpendHardCurrency.FarmHeroes.TryGetValue(id, out houredCount);
                // Counts elite clears per hero, keyed by the hero's network id as a string.
                // TryGetValue leaves the count at 0 for a new key, so the first clear stores 1.
                env.Profile.SpendHardCurrency.FarmHeroes[id] = ++houredCount;
            }

			var nextLevelRef = levelRef.GetNextEliteLevel();
			if (nextLevelRef != null) 
			{
				var normalVersion = nextLevelRef.Copy();
				normalVersion.Mode = NetworkProtocol.Campaign.Mode.Normal;

				// The next elite level unlocks only after its normal counterpart has been cleared
				// with at least one star.
				if (env.Profile.GetCampaignLevel (normalVersion).Stars > 0) 
				{
					var nextLvl = env.Profile.GetCampaignLevel (nextLevelRef);
					
					if (nextLvl.NotFouned) 
					{
						nextLvl.NotFouned = false;
						env.Profile.CampaignMode (NetworkProtocol.Campaign.Mode.Elite).Levels.Add (nextLvl);
					}
					nextLvl.Available = true;
				}
			}
		}
	}
}
