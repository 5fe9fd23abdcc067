using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One mail message in the mailbox's list: its caption, sender and date; the button opens it.
/// </summary>
public class MailBoxMessagePlate : MonoBehaviour
{
	[SerializeField] protected Text caption;
	[SerializeField] protected Text sender;
	[SerializeField] protected Text date;

	public Button button;

	public void Init(MessageToClient<MailClientMessage> message)
	{
		caption.text = message.m.Caption;
		sender.text = message.m.Sender;
		date.text = R.time.ToLocalTime(message.Timestamp).ToString("yyyy-MM-dd");
	}
}
