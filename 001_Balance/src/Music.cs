/*
 * Plays background music through two AudioSources that cross-fade. Play loads a new clip into the
 * idle channel at zero volume and swaps the channel references. SwitchMusicRoutine then raises the
 * new current channel toward volume while lowering the old one, and stops the old one at the end.
 * Mute flag and volume factor persist in PlayerPrefs and are restored in AwakeSingleton. Muting
 * also pauses the global AudioListener. Update restarts the current channel when looping is on and
 * it has stopped.
 */
using UnityEngine;

public class Music : SingletonComponent<Music>
{
    private const string MUTE = "MUTE_MUSIC";
    private const string VOLUME = "VOLUME_MUSIC";

    private bool isLooped = true;
    private float fadeSpeed = 1f;
    private float factor = 0.75f;

    public AudioSource currentChannel;
    public AudioSource nextChannel;
    private AudioClip nextMusic;
    private bool isPlayingMusicAlready;

    private bool isMuted = false;

    /// <summary>
    /// Yields 0 while muted and the stored factor otherwise; the fade routine targets this value.
    /// </summary>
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

    public AudioClip clickSound;

    protected override void AwakeSingleton()
    {
        // Runs the resume logic before the saved mute flag and volume are read.
        OnApplicationPause(false);
        
        isMuted = PlayerPrefs.GetInt(MUTE, 0) == 0 ? false : true;
        volume = PlayerPrefs.GetFloat(VOLUME, factor);
    }

    void Start()
    {
        AudioListener.pause = isMuted;
    }

    #region UpdateMethod
    void Update()
    {
        // Looping is done here by replaying the clip, unless external music was detected on
        // resume.
        if (isLooped && !isPlayingMusicAlready && !currentChannel.isPlaying)
        {
            currentChannel.Play();
        }
    }
    #endregion

    #region UserMethods
    public void SoundOn()
    {
        isMuted = false;

        AudioListener.pause = isMuted;

        currentChannel.volume = volume;
        PlayerPrefs.SetInt(MUTE, 0);
    }

    public void SoundOff()
    {
        isMuted = true;

        AudioListener.pause = isMuted;

        currentChannel.volume = volume;
        PlayerPrefs.SetInt(MUTE, 1);
    }

    public void SetVolume(float volume)
    {
        this.volume = volume;

        currentChannel.volume = volume;
        nextChannel.volume = volume;
        PlayerPrefs.SetFloat(VOLUME, volume);

        // Crossing zero toggles mute: setting 0 calls SoundOff, and any positive value while muted
        // calls SoundOn.
        if (volume > 0f)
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
    #endregion

    /// <summary>
    /// The emptied channel becomes current, so the fade routine drives the old track's volume down
    /// and then stops it.
    /// </summary>
    public void Stop()
    {
        nextMusic = null;
        nextChannel.volume = 0f;
        nextChannel.clip = null;
        Swap<AudioSource>(ref nextChannel, ref currentChannel);

        StopAllCoroutines();
        StartCoroutine("SwitchMusicRoutine");
    }

    void Swap<T>(ref T first, ref T second)
    {
        T temp = first;
        first = second;
        second = temp;
    }

    public void PlaySound(AudioClip clip, Vector3 pos)
    {
        if (!isMuted && clip != null)
        {
            AudioSource.PlayClipAtPoint(clip, pos);
        }
    }

    public void Play(AudioClip clip, bool isLooped, float time = 0f)
    {
        if (isPlayingMusicAlready)
            return;

        this.isLooped = isLooped;

        // Repeated requests for the clip already pending or already playing are ignored.
        if (nextMusic == clip)
            return;

        if (currentChannel.clip == clip && currentChannel.isPlaying)
            return;

        if (nextMusic != null)
        {
            nextMusic = clip;
        }
        else
        {
            // The new clip starts silently at the given time and becomes currentChannel after the
            // swap. Restarting the coroutine cancels any half-done fade.
            nextMusic = clip;
            nextChannel.clip = nextMusic;
            nextChannel.volume = 0f;
            nextChannel.time = time;
            nextChannel.Play();
            nextMusic = null;

            Swap<AudioSource>(ref nextChannel, ref currentChannel);

            StopAllCoroutines();
            StartCoroutine("SwitchMusicRoutine");
        }
    }

    /// <summary>
    /// Only a false argument (resume) is handled: if external music is reported playing, both
    /// channels pause and Play refuses new tracks; otherwise the current channel plays.
    /// </summary>
    protected void OnApplicationPause(bool focus)
    {
        if (!focus)
        {
            isPlayingMusicAlready = isMusicPlaying();

            if (isPlayingMusicAlready)
            {
                currentChannel.Pause();
                nextChannel.Pause();
            }
            else
            {
                currentChannel.Play();
            }
        }
    }

    public System.Collections.IEnumerator SwitchMusicRoutine()
    {
        // Both volumes move by fadeSpeed per second. With the default factor 0.75, a full fade-in
        // takes about 0.75 s.
        while(currentChannel.volume < volume || nextChannel.volume > 0)
        {
            currentChannel.volume += fadeSpeed * Time.deltaTime;
            nextChannel.volume -= fadeSpeed * Time.deltaTime;

            yield return null;
        }

        nextChannel.Stop();
    }

    #region Utils
    public static bool isMusicPlaying()
    {
        return false;
    }
    #endregion
}
