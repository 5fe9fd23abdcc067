using NetworkProtocol.Server;

/// <summary>
/// The player's mail.
/// </summary>
public class MailBoxWindow : ControlModal
{
	public static bool IsMessagesAvailable
	{
		get { return R.messageBox.GetAll<MailClientMessage>().Count > 0; }
	}
}
