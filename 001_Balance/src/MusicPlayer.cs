/*
 * Component that, on Start, hands its clip, loop flag and start time to the Music singleton; Play
 * can be called again later.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip music;
    public bool isLooped = true;
    public float startTime = 0f;

    void Start()
    {
        Play();
    }

    public void Play()
    {
        Music.Instance.Play(music, isLooped, startTime);
    }
}
