using UnityEngine;

/// <summary>
/// Запускает звук (без использования BattleView)
/// </summary>
public class PlaySoundEvent : BattleEvent<PlaySoundEvent>
{
	public AudioClip sound;
	/// <summary>
	/// Delay before the sound plays.
	/// </summary>
	public float delay;
}
