using System;
using UnityEngine;

/// <summary>
/// A piece of UI that can be closed: Close asks, DoClose does it (subclasses may ask first or step
/// on instead), and onClose tells the listeners once the control is gone.
/// </summary>
public class Control : MonoBehaviour
{
	public event Action onClose = delegate { };

	/// <summary>
	/// False while the control is still building its content; a control with nothing to build is
	/// started at once.
	/// </summary>
	public virtual bool IsStarted
	{
		get { return true; }
	}

	protected virtual void Awake()
	{
	}

	public void Close()
	{
		DoClose();
	}

	protected virtual void DoClose()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Runs however the control goes, closed or unloaded with its scene.
	/// </summary>
	protected virtual void OnDestroy()
	{
		onClose();
	}
}
