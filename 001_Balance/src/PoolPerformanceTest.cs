/*
 * Times two ways of getting a prefab instance count times: instantiating and destroying it, or
 * taking it from the pool manager and returning it. The elapsed real time of each is logged.
 */
using System.Collections;
using LogModuleConfigs;
using UnityEngine;

public class PoolPerformanceTest : FullInspector.BaseBehavior
{
	[SerializeField]
	protected GameObject prefab;

	[SerializeField]
	protected int count;

	private void Start()
	{
		StartCoroutine(PerformTest());
	}

	private IEnumerator PerformTest()
	{
		float t1 = Time.realtimeSinceStartup;
		foreach (object item in InstantiatePrefab())
		{
			yield return item;
		}
		float t2 = Time.realtimeSinceStartup;
		foreach (object item2 in GetPrefabFromPool())
		{
			yield return item2;
		}
		float t3 = Time.realtimeSinceStartup;
		LogModule<Global>.e("Instantiate time: {0}", t2 - t1);
		LogModule<Global>.e("Get from pool time: {0}", t3 - t2);
	}

	/// <summary>
	/// The loop runs in full on the first enumeration and yields nothing, so each phase is timed
	/// within one frame. Object.Destroy defers the actual destruction until after the measured
	/// span.
	/// </summary>
	private IEnumerable InstantiatePrefab()
	{
		for (int i = 0; i < count; i++)
		{
			GameObject instance = Scene.Instantiate(prefab);
			Object.Destroy(instance);
		}
		yield break;
	}

	private IEnumerable GetPrefabFromPool()
	{
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = Scene.poolManager.Get(prefab);
			Scene.poolManager.Return(prefab, gameObject);
		}
		yield break;
	}
}
