/*
 * Shows the intro panel only for the first instance created while the app runs.
 */
using UnityEngine.UI;
public class IntroUI : ControlWithBackButtonHandler
{
    public Button closeButton;
    private static bool alreadyShown;
    protected override void Awake()
    {
        base.Awake();

        // The static flag outlives the instance, so every later instance hides itself here.
        if (alreadyShown)
            gameObject.SetActive(false);

        alreadyShown = true;
    }
}
