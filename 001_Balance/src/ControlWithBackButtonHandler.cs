/// <summary>
/// A control that the Android back button closes while it is the latest one registered.
/// </summary>
public class ControlWithBackButtonHandler : Control, IBackButtonHandler
{
	protected override void Awake()
	{
		base.Awake();
		AndroidBackButtonManager.AddHandler(this);
	}

	protected override void OnDestroy()
	{
		AndroidBackButtonManager.RemoveHandler(this);
		base.OnDestroy();
	}

	public virtual bool OnBackButton()
	{
		DoClose();
		return true;
	}
}
