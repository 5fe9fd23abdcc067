using Balance;
using UnityEngine;

/// <summary>
/// Plays one music track in a loop, muted or at the chosen volume; both settings are kept between
/// runs. There is no audio output here: the track is only set on the source.
/// </summary>
public class MusicManager : SingletonComponent<MusicManager>
{
	const string kMuteKey = "MusicMute";
	const string kVolumeKey = "MusicVolume";

	AudioSource source;
	float relativeVolume = 1f;

	public bool Mute
	{
		get { return PlayerPrefs.GetInt(kMuteKey, 0) != 0; }
		set { PlayerPrefs.SetInt(kMuteKey, value ? 1 : 0); UpdateVolume(); }
	}

	public float Volume
	{
		get { return PlayerPrefs.GetFloat(kVolumeKey, 1f); }
		set { PlayerPrefs.SetFloat(kVolumeKey, value); UpdateVolume(); }
	}

	protected override void AwakeSingleton()
	{
		source = gameObject.AddComponent<AudioSource>();
		source.loop = true;
	}

	public void PlayMusic(AssetRef<AudioClip> music, float startPosition)
	{
		relativeVolume = 1f;
		source.clip = music ? music.asset : null;
		source.time = startPosition;
		UpdateVolume();
		source.Play();
	}

	/// <summary>
	/// Turns the current track down (or up) to a share of the volume, e.g. under a result screen.
	/// There is nothing to hear, so the fade takes no time.
	/// </summary>
	public void FadeCurrentMusicToRelativeVolume(float relativeVolume, float duration)
	{
		this.relativeVolume = relativeVolume;
		UpdateVolume();
	}

	void UpdateVolume()
	{
		if (source != null)
			source.volume = Mute ? 0f : Volume * relativeVolume;
	}
}
