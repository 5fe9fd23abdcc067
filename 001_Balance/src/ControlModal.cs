using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A window over the screen. Open windows form a stack whose top is the current one; each opening
/// and closing is announced, and a window gets OnFocus when the one above it closes.
/// </summary>
public class ControlModal : ControlWithBackButtonHandler
{
	static readonly List<ControlModal> stack = new List<ControlModal>();

	public static event Action<ControlModal> OnShowControlModal = delegate { };
	public static event Action<ControlModal> OnHideControlModal = delegate { };

	public static ControlModal CurrentModalControl
	{
		get { return stack.Count == 0 ? null : stack[stack.Count - 1]; }
	}

	/// <summary>
	/// The open windows, bottom first; a copy, so windows may close while it is walked.
	/// </summary>
	public static ControlModal[] Stack
	{
		get { return stack.ToArray(); }
	}

	/// <summary>
	/// Puts the canvas above every open window.
	/// </summary>
	public static void SetCurrentUISortingLayer(Canvas canvas)
	{
		if (canvas != null)
			canvas.sortingOrder = stack.Count + 1;
	}

	protected override void Awake()
	{
		base.Awake();
		SetCurrentUISortingLayer(GetComponent<Canvas>());
		stack.Add(this);
		OnShowControlModal(this);
	}

	protected override void OnDestroy()
	{
		bool wasCurrent = CurrentModalControl == this;
		stack.Remove(this);
		OnHideControlModal(this);
		base.OnDestroy();
		if (wasCurrent && CurrentModalControl != null)
			CurrentModalControl.OnFocus();
	}

	/// <summary>
	/// The window is on top again after the one above it closed.
	/// </summary>
	protected virtual void OnFocus()
	{
	}

	/// <summary>
	/// Takes input from the window, e.g. while a tutorial waits for it to close.
	/// </summary>
	public void Block()
	{
		foreach (var selectable in GetComponentsInChildren<Selectable>(true))
			selectable.interactable = false;
	}
}
