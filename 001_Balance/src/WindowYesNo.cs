using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A question with a confirm and a cancel button (see MessageBox.YesNo). The box closes on the first
/// answer and then runs that answer's action; closing it otherwise counts as cancel.
/// </summary>
public class WindowYesNo : ControlModal
{
	[SerializeField] protected Text header;
	[SerializeField] protected Text message;
	[SerializeField] protected Text confirmText;
	[SerializeField] protected Text cancelText;

	public Button confirmBtn;
	public Button cancelBtn;

	MessageBox.YesNo yesNo = new MessageBox.YesNo();
	bool answered;

	public void Init(MessageBox.YesNo yesNo)
	{
		this.yesNo = yesNo;
		header.text = yesNo.headerText;
		message.text = yesNo.messageText;
		confirmText.text = yesNo.confirmBtnText;
		cancelText.text = yesNo.cancelBtnText;
		confirmBtn.onClick.AddListener(OnYes);
		cancelBtn.onClick.AddListener(OnNo);
	}

	public virtual void OnYes()
	{
		Answer(yesNo.confirmAction);
	}

	public void OnNo()
	{
		Answer(yesNo.cancelAction);
	}

	protected override void DoClose()
	{
		if (yesNo.closeIsNotCancel)
			base.DoClose();
		else
			OnNo();
	}

	void Answer(Action action)
	{
		if (answered)
			return;
		answered = true;
		base.DoClose();
		if (action != null)
			action();
	}
}
