/// <summary>
/// The start of a challenge at one difficulty: its enemies and its rewards.
/// </summary>
public class StartBattleTrialWindow : StartBattleWindowBase
{
	public void Init(string challengeName, int difficulty)
	{
		var entry = R.profile.Challenges.GetSettings(challengeName).levels[difficulty];
		Init(entry.levelDescription, entry.waves);
		Init(entry.rewardTable);
	}
}
