/*
 * Lists news entries as buttons. On a click it renders an HTML template for that entry in a
 * PowerUI world-space panel, and the panel is destroyed when the window closes.
 */
using LogModuleConfigs;
using NetworkProtocol.News;
using PowerUI;
using UnityEngine;
using UnityEngine.UI;

public class NewsWindow : ControlWithBackButtonHandler
{
	[SerializeField]
	protected Text date;

	[SerializeField]
	protected NewsButton buttonPrefab;

	[SerializeField]
	protected TextAsset HtmlFile;

	private WorldUI ui;

	[SerializeField]
	protected int resolution = 50;

	[SerializeField]
	protected Vector3 htmlPosition = new Vector3(4.56f, -0.78f, 0f);

	public void Init(News news)
	{
		foreach (NewsEntry entry in news.Entries)
		{
			// Each entry clones the template button under the template's own parent. The template
			// itself is hidden once all the clones exist.
			NewsButton newsButton = Scene.Instantiate(buttonPrefab);
			newsButton.transform.SetParent(buttonPrefab.transform.parent, worldPositionStays: false);
			newsButton.Init(entry);
			newsButton.button.onClick.AddListener(delegate
			{
				ShowNewsDetail(entry);
			});
		}
		buttonPrefab.gameObject.SetActive(value: false);
	}

	protected override void DoClose()
	{
		if (ui != null)
		{
			Object.Destroy(ui.gameObject);
		}
	}

	private void ShowNewsDetail(NewsEntry news)
	{
		// The panel is built once, on the first click. Later clicks only replace its HTML.
		if (ui == null)
		{
			ui = new WorldUI("NewScreenContent");
			ui.SetDimensions(600, 600);
			ui.SetResolution(resolution, resolution);
			ui.TextFilterMode = FilterMode.Bilinear;
			ui.transform.position = htmlPosition;
		}
		UI.WorldInputMode = InputMode.Screen;
		UI.CameraMode = CameraMode.Orthographic;
		LogModule<UISystem>.e(HtmlFile.text.Replace("#news_url#", news.Action));
		// The #news_url# placeholder in the template is replaced with the entry's Action before
		// the HTML is shown.
		ui.document.innerHTML = HtmlFile.text.Replace("#news_url#", news.Action);
	}
}
