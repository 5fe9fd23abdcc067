/*
 * Lets the player pick a whole number within a range. Show loads the window prefab from the asset
 * bundle, instantiates it and calls Init, which stores the range and callback; Up and Down step
 * the value, and closing the window passes the final value to the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddAmountWindow : ControlModal
{
	private const string kAssetBundleName = "main";

	private const string kAsset = "Assets/ArtResources/BuiltIn/main/Prefabs/AddAmountWindow.prefab";

	[SerializeField]
	private Text amount;

	private int current;

	private int min;

	private int max;

	private System.Action<int> action;

	public static AddAmountWindow Show(int current, int min, int max, System.Action<int> action)
	{
		AddAmountWindow original = AssetBundleAccessor.Instance.Load<AddAmountWindow>("main", "Assets/ArtResources/BuiltIn/main/Prefabs/AddAmountWindow.prefab");
		AddAmountWindow addAmountWindow = Scene.Instantiate(original);
		addAmountWindow.Init(current, min, max, action);
		return addAmountWindow;
	}

	private void Init(int current, int min, int max, System.Action<int> action)
	{
		this.current = current;
		this.min = min;
		this.max = max;
		this.action = action;
		amount.text = current.ToString();
	}

	public void Up()
	{
		// Clamping keeps the value inside min..max. With min 1 and max 5, Up at 5 leaves 5 on
		// screen, and Down at 1 leaves 1.
		current = Mathf.Clamp(current + 1, min, max);
		amount.text = current.ToString();
	}

	public void Down()
	{
		current = Mathf.Clamp(current - 1, min, max);
		amount.text = current.ToString();
	}

	protected override void DoClose()
	{
		// The base close runs first. The callback then receives whatever value is showing, with no
		// separate confirm step.
		base.DoClose();
		if (action != null)
		{
			action(current);
		}
	}
}
