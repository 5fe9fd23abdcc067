using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A question box with a text field; confirming hands the text to onTextConfirm.
/// </summary>
public class WindowEditText : WindowYesNo
{
	[SerializeField] protected InputField input;

	public event Action<string> onTextConfirm = delegate { };

	int textLimit = int.MaxValue;
	bool requireText;

	/// <summary>
	/// With requireText, confirming an empty text does nothing.
	/// </summary>
	public void Init(MessageBox.YesNo yesNo, string text, bool requireText)
	{
		Init(yesNo);
		input.text = text;
		this.requireText = requireText;
	}

	public void SetTextLimit(int limit)
	{
		textLimit = limit;
	}

	public override void OnYes()
	{
		var text = input.text.Length > textLimit ? input.text.Substring(0, textLimit) : input.text;
		if (requireText && string.IsNullOrEmpty(text))
			return;
		onTextConfirm(text);
		base.OnYes();
	}
}
