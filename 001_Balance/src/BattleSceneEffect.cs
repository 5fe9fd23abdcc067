/*
 * Base for battle visuals owned by the scene rather than by a hero. Subclasses supply Appear and
 * Disappear, and SetSide mirrors the X scale for the right side. Animate is a coroutine that waits
 * out the given number of seconds, not counting frames spent paused.
 */
using UnityEngine;
using System.Collections;

public abstract class BattleSceneEffect : MonoBehaviour
{
	public AudioClip sound;
	public float soundDelay;

	public bool IsLeftSide { get; private set; }

	public BattleSceneEffect prefabRef { get; set; }
	public float remainTime { get; set; }
	public bool paused { get; set; }

	public virtual void SetSide(bool isLeftSide)
	{
		IsLeftSide = isLeftSide;
		if(!isLeftSide)
		{
			transform.InvertScaleX();
		}
	}

	public IEnumerator Animate(float remainTime)
	{
		this.remainTime = remainTime;

		
		var lastTime = Time.time;
		while(remainTime > 0f)
		{
			yield return null;

			var newTime = Time.time;
			if(!paused)
			{
				remainTime -= newTime - lastTime;
			}
			lastTime = newTime;
		}
	}
	
	public abstract void Appear();
	public abstract void Disappear();
}
