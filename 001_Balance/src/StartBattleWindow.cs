using NetworkProtocol.Campaign;

/// <summary>
/// The start of a campaign level: its enemies and its rewards, the fight (the squad window, then
/// the battle) and the ticket battle.
/// </summary>
public class StartBattleWindow : StartBattleWindowBase
{
	private StageLevel level;

	public void Init(StageLevel level)
	{
		this.level = level;
		var campaignLevel = level.LevelRef.campaignLevel;
		caption.text = Balance.MapEntry.Caption(level.LevelRef.Stage, level.LevelRef.Level);
		description.text = Balance.MapEntry.Description(level.LevelRef.Stage, level.LevelRef.Level);
		Init(campaignLevel.description, campaignLevel.waves);
		Init(campaignLevel.rewardTable);
	}

	public void OnFight()
	{
		if (!R.battleController.CheckConditions(level))
			return;
		var squadSelectWindow = Scene.Instantiate(squadSelectPrefab);
		squadSelectWindow.Init(R.profile.Deck, R.profile.Campaign.LastBattleSquad);
		squadSelectWindow.onSquadSelect += squad =>
		{
			R.battleController.StartCampaignBattle(squad, level);
			Close();
		};
	}

	public void OnAutoBattle(int amount)
	{
		// A campaign level is auto-fought only at three stars, as the fight panel's auto battle rule.
		if (level.Stars == 3)
			R.battleController.StartCampaignAutoBattle(level, amount);
	}
}
