/// <summary>
/// Declares a back-button callback returning a boolean result.
/// </summary>
public interface IBackButtonHandler
{
	bool OnBackButton();
}
