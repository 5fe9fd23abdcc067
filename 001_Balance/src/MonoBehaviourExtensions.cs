using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutine helpers.
/// </summary>
public static class MonoBehaviourExtensions
{
	/// <summary>
	/// Runs routine on behaviour and reports progress meanwhile as the share of expectedTime passed
	/// (kept below 1 while it runs), and 1 when it ends.
	/// </summary>
	public static Coroutine StartCoroutineWithExpectedTime(this MonoBehaviour behaviour, IEnumerator routine, float expectedTime, Action<float> progress)
	{
		return behaviour.StartCoroutine(RunWithProgress(behaviour, routine, expectedTime, progress));
	}

	private static IEnumerator RunWithProgress(MonoBehaviour behaviour, IEnumerator routine, float expectedTime, Action<float> progress)
	{
		var done = false;
		behaviour.StartCoroutine(RunAndMark(routine, () => done = true));
		var start = Time.realtimeSinceStartup;
		while (!done)
		{
			progress(Mathf.Min((Time.realtimeSinceStartup - start) / expectedTime, 0.99f));
			yield return null;
		}
		progress(1f);
	}

	private static IEnumerator RunAndMark(IEnumerator routine, Action onDone)
	{
		yield return routine;
		onDone();
	}
}
