using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses instances of often created prefabs (effects, heroes, backgrounds): Return hides an
/// instance, and Get shows it again instead of cloning the prefab once more.
/// </summary>
public class PoolManager
{
	readonly Dictionary<Object, Stack<Object>> pools = new Dictionary<Object, Stack<Object>>();

	public T Get<T>(T prefab) where T : Object
	{
		Stack<Object> pool;
		if (pools.TryGetValue(prefab, out pool))
		{
			while (pool.Count > 0)
			{
				var instance = (T)pool.Pop();
				// Instances die with the scene they were created in.
				if (instance == null)
					continue;
				GameObjectOf(instance).SetActive(true);
				return instance;
			}
		}
		return Scene.Instantiate(prefab);
	}

	public void Return<T>(T prefab, T instance) where T : Object
	{
		Stack<Object> pool;
		if (!pools.TryGetValue(prefab, out pool))
			pools[prefab] = pool = new Stack<Object>();
		GameObjectOf(instance).SetActive(false);
		pool.Push(instance);
	}

	static GameObject GameObjectOf(Object instance)
	{
		return instance is GameObject ? (GameObject)instance : ((Component)instance).gameObject;
	}
}
