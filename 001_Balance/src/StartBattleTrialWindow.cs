/// <summary>
/// The start of a challenge at one difficulty: its enemies and its rewards, and the fight (the
/// squad window, then the battle).
/// </summary>
public class StartBattleTrialWindow : StartBattleWindowBase
{
	private string challengeName;
	private int difficulty;

	public void Init(string challengeName, int difficulty)
	{
		this.challengeName = challengeName;
		this.difficulty = difficulty;
		var entry = R.profile.Challenges.GetSettings(challengeName).levels[difficulty];
		Init(entry.levelDescription, entry.waves);
		Init(entry.rewardTable);
	}

	public void OnFight()
	{
		var squadSelectWindow = Scene.Instantiate(squadSelectPrefab);
		squadSelectWindow.Init(R.profile.Deck, null);
		squadSelectWindow.onSquadSelect += squad =>
		{
			R.battleController.StartChallengeBattle(squad, challengeName, difficulty);
			Close();
		};
	}
}
