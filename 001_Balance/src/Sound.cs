/*
 * Plain singleton holding a mute flag and volume factor persisted in PlayerPrefs and loaded in its
 * constructor. It drives no audio source; callers read volume, which is 0 while muted.
 */
using UnityEngine;

public class Sound : Singleton<Sound>
{
    private const string MUTE = "MUTE_SOUND";
    private const string VOLUME = "VOLUME_SOUND";

    private float factor = 0.75f;
    private bool isMuted = false;

    public Sound()
    {
        factor = PlayerPrefs.GetFloat(VOLUME, 0.75f);
        // Here only a stored 1 means muted, while Music treats any nonzero value as muted.
        isMuted = PlayerPrefs.GetInt(MUTE, 0) == 1;
    }

    public float volume
    {
        get
        {
            return isMuted ? 0 : factor;
        }
        private set
        {
            factor = value;
        }
    }

    public void SetVolume(float volume)
    {
        this.volume = volume;
        PlayerPrefs.SetFloat(VOLUME, volume);

        // As in Music, 0 mutes and any positive value unmutes.
        if (volume > 0)
        {
            if (isMuted)
            {
                SoundOn();
            }
        }
        else
        {
            if (!isMuted)
            {
                SoundOff();
            }
        }
    }

    public bool IsMuted()
    {
        return isMuted;
    }

    public void SoundOn()
    {
        isMuted = false;
        PlayerPrefs.SetInt(MUTE, 0);
    }

    public void SoundOff()
    {
        isMuted = true;
        PlayerPrefs.SetInt(MUTE, 1);
    }
}
