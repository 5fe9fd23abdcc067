using NetworkProtocol.Campaign;

/// <summary>
/// The start of a campaign level: its enemies and its rewards.
/// </summary>
public class StartBattleWindow : StartBattleWindowBase
{
	public void Init(StageLevel level)
	{
		var campaignLevel = level.LevelRef.campaignLevel;
		Init(campaignLevel.description, campaignLevel.waves);
		Init(campaignLevel.rewardTable);
	}
}
