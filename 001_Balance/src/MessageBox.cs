using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Message and question boxes. A box is a WindowYesNo: an Ok box hides its cancel button and runs
/// its action however it closes. System messages are not part of a scene, so they stay over scene
/// changes and the loading screen.
/// </summary>
public static class MessageBox
{
	const string kBundle = "ui_base";
	const string kPrefab = "Assets/ArtResources/BuiltIn/ui_/base/WindowYesNo.prefab";

	public class Ok
	{
		public string messageText;
		public string okBtnText;
		public Action okAction;
		public bool systemMessage;
	}

	public class YesNo
	{
		public string headerText;
		public string messageText;
		public string confirmBtnText;
		public string cancelBtnText;
		public Action confirmAction;
		public Action cancelAction;
		/// <summary>
		/// Closing the box (back button, close button) then does nothing instead of cancelling.
		/// </summary>
		public bool closeIsNotCancel;
	}

	public static WindowYesNo Show(Ok ok)
	{
		var window = Create(ok.messageText, ok.systemMessage);
		window.Init(new YesNo
		{
			messageText = ok.messageText,
			confirmBtnText = ok.okBtnText,
			confirmAction = ok.okAction,
			cancelAction = ok.okAction
		});
		window.cancelBtn.gameObject.SetActive(false);
		return window;
	}

	public static WindowYesNo Show(YesNo yesNo)
	{
		return Show(yesNo, false);
	}

	/// <summary>
	/// Shows the box and ends once it is closed.
	/// </summary>
	public static IEnumerator ShowRoutine(Ok ok)
	{
		var window = Show(ok);
		while (window != null)
			yield return null;
	}

	public static WindowYesNo ShowMessage(string text, Action okAction)
	{
		return Show(new Ok { messageText = text, okBtnText = LC.T("ok"), okAction = okAction });
	}

	public static IEnumerator ShowMessage(string text)
	{
		return ShowRoutine(new Ok { messageText = text, okBtnText = LC.T("ok") });
	}

	public static WindowYesNo ShowSystemMessage(string text, Action okAction)
	{
		return Show(new Ok { messageText = text, okBtnText = LC.T("ok"), okAction = okAction, systemMessage = true });
	}

	public static IEnumerator ShowSystemMessage(string text)
	{
		return ShowRoutine(new Ok { messageText = text, okBtnText = LC.T("ok"), systemMessage = true });
	}

	public static WindowYesNo ShowConfirmMessage(string text, Action confirmAction, Action cancelAction = null)
	{
		return Show(Confirm(text, confirmAction, cancelAction), false);
	}

	public static WindowYesNo ShowSystemConfirmMessage(string text, Action confirmAction, Action cancelAction)
	{
		return Show(Confirm(text, confirmAction, cancelAction), true);
	}

	static YesNo Confirm(string text, Action confirmAction, Action cancelAction)
	{
		return new YesNo
		{
			messageText = text,
			confirmBtnText = LC.T("yes"),
			cancelBtnText = LC.T("no"),
			confirmAction = confirmAction,
			cancelAction = cancelAction
		};
	}

	static WindowYesNo Show(YesNo yesNo, bool systemMessage)
	{
		var window = Create(yesNo.messageText, systemMessage);
		window.Init(yesNo);
		return window;
	}

	static WindowYesNo Create(string text, bool systemMessage)
	{
		Log.i("Message box: {0}", text);
		var prefab = AssetBundleAccessor.Instance.Load<WindowYesNo>(kBundle, kPrefab);
		return systemMessage ? UnityEngine.Object.Instantiate(prefab) : Scene.Instantiate(prefab);
	}

	private class Log : LogModule<LogModuleConfigs.UISystem>
	{
	}
}
