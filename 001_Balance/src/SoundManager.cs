using Balance;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, muted or at the chosen volume; both settings are kept between runs.
/// There is no audio output here, so a played sound is only handed to its source.
/// </summary>
public class SoundManager : SingletonComponent<SoundManager>
{
	const string kMuteKey = "SoundMute";
	const string kVolumeKey = "SoundVolume";

	public bool Mute
	{
		get { return PlayerPrefs.GetInt(kMuteKey, 0) != 0; }
		set { PlayerPrefs.SetInt(kMuteKey, value ? 1 : 0); }
	}

	public float Volume
	{
		get { return PlayerPrefs.GetFloat(kVolumeKey, 1f); }
		set { PlayerPrefs.SetFloat(kVolumeKey, value); }
	}

	protected override void AwakeSingleton()
	{
	}

	public void PlaySound(AssetRef<AudioClip> clip, float delay = 0f, float volume = 1f)
	{
		PlaySound(clip ? clip.asset : null, delay, volume);
	}

	public void PlaySound(AudioClip clip, float delay = 0f, float volume = 1f)
	{
		PlaySound(GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>(), clip, delay, volume);
	}

	public void PlaySound(AudioSource source, AssetRef<AudioClip> clip, float delay, float volume)
	{
		PlaySound(source, clip ? clip.asset : null, delay, volume);
	}

	public void PlaySound(AudioSource source, AudioClip clip, float delay, float volume)
	{
		if (Mute || clip == null)
			return;
		source.clip = clip;
		source.volume = Volume * volume;
		source.Play();
	}
}
