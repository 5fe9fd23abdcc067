/*
 * Implements the pause modal. It freezes game time in Awake and restores the saved scale when
 * DoClose runs. Its toggles mirror and set the sound and music mute flags. Quit, win and lose
 * close the modal and then hand control to callbacks set by whoever opened it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Pause : ControlModal
{
    [SerializeField]
    protected GameObject soundMuted;

    [SerializeField]
    protected GameObject musicMuted;

    public Action onQuitAction;

	public Action<bool> onFinishAction;

	/// <summary>
	/// Saved before time is frozen, then written back when the modal closes.
	/// </summary>
	private float originalTimeScale;

    protected override void Awake()
    {
        base.Awake();
        originalTimeScale = Time.timeScale;
        Time.timeScale = 0f;
    }

    protected void Start()
    {
		soundMuted.GetComponent<Toggle>().isOn = SoundManager.Instance.Mute;
		musicMuted.GetComponent<Toggle>().isOn = MusicManager.Instance.Mute;
    }

    public void OnToggleSound()
    {
		SoundManager.Instance.Mute = soundMuted.GetComponent<Toggle>().isOn;
    }

    public void OnToggleMusic()
    {
        MusicManager.Instance.Mute = musicMuted.GetComponent<Toggle>().isOn;
    }

    public void OnResume()
    {
        Close();
    }

    public void OnOptions()
    {
        Close();
    }

    public void OnLeaderboard()
    {
        Close();
    }

    public void OnQuit()
    {
        Close();
        // Without a quit callback, quitting loads the map scene.
        if (onQuitAction == null)
        {
            LoadingManager.Instance.LoadSceneOnTopWithoutLoading("map", null);
        }
        else
        {
            onQuitAction.Invoke();
        }
    }

	public void OnLose()
	{
		// The finish callback runs before Close, so game time is still frozen while it executes.
		if (onFinishAction != null)
		{
			onFinishAction.Invoke(false);
		}

		Close();
	}

	public void OnWin()
	{
		if (onFinishAction != null)
		{
			onFinishAction.Invoke(true);
		}

		Close();
	}

    protected override void DoClose()
    {
        base.DoClose();
        Time.timeScale = originalTimeScale;
    }

    public void OnClose()
    {
        Close();
    }
}
