/*
 * Start-window handle that stays active until its game object is destroyed, which Unity's null
 * comparison reports.
 */
using UnityEngine;

public class StartWindowGameObjectHandle : StartWindows.IStartWindowHandle
{
	GameObject gameObject;

	public StartWindowGameObjectHandle(GameObject gameObject)
	{
		this.gameObject = gameObject;
	}

	public bool IsActive()
	{
		return this.gameObject != null;
	}
}
