using System.Collections.Generic;
using NetworkProtocol.Server;
using UnityEngine;

/// <summary>
/// The player's mail: a plate per message, cloned from the template plate beside it; a plate opens
/// its message, whose confirm takes the rewards and redraws the list.
/// </summary>
public class MailBoxWindow : ControlModal
{
	[SerializeField] protected MailBoxMessagePlate plate;
	[SerializeField] protected MailWindow mailWindowPrefab;

	readonly List<MailBoxMessagePlate> plates = new List<MailBoxMessagePlate>();

	public static bool IsMessagesAvailable
	{
		get { return R.messageBox.GetAll<MailClientMessage>().Count > 0; }
	}

	protected void Start()
	{
		Refresh();
	}

	void Refresh()
	{
		foreach (var old in plates)
			Destroy(old.gameObject);
		plates.Clear();

		plate.gameObject.SetActive(true);
		foreach (var message in R.messageBox.GetAll<MailClientMessage>())
		{
			var instance = Scene.Instantiate(plate);
			instance.transform.SetParent(plate.transform.parent, false);
			instance.Init(message);
			instance.button.onClick.AddListener(() => Open(message));
			plates.Add(instance);
		}
		plate.gameObject.SetActive(false);
	}

	void Open(MessageToClient<MailClientMessage> message)
	{
		var window = Scene.Instantiate(mailWindowPrefab);
		window.Init(message);
		window.onConfirm += Refresh;
	}
}
