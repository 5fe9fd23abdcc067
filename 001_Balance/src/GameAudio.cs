using Balance;

/// <summary>
/// Chooses the music for where the player is: the menu or a battle.
/// </summary>
public class GameAudio : SingletonComponent<GameAudio>
{
	protected override void AwakeSingleton()
	{
	}

	static AudioClips clips
	{
		get { return SingletonBalanceObject<AudioClips>.Instance; }
	}

	public void PlayMenuMusic()
	{
		SingletonComponent<MusicManager>.Instance.PlayMusic(clips.menuMusic, clips.menuMusicStartPosition);
	}

	public void PlayBattleMusic()
	{
		SingletonComponent<MusicManager>.Instance.PlayMusic(clips.battleMusic, clips.battleMusicStartPosition);
	}
}
