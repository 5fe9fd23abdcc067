/*
 * Debug list that rebuilds its buttons from a template on each enable, one per localization key.
 * Clicking a button shows that key's translated system message and hides this list and its parent.
 * The restart buttons pass a callback that restarts the game; the close buttons pass an empty one.
 */
using UnityEngine;
using Balance;
using UnityEngine.UI;

public class ErrorItemMessageList : MonoBehaviour
{
    [SerializeField]
    private Button button;

    void OnEnable()
    {
        button.SetActive(true);

        // Destroy is deferred to the end of the frame, so removing the previous clones while
        // walking the children does not disturb the loop.
        foreach (Transform child in button.transform.parent)
        {
            if (child != button.transform)
            {
                Destroy(child.gameObject);
            }
        }

        CreateRestartBtn("social_token_unused_but_profile_available");
        CreateRestartBtn("social_token_error");
        CreateRestartBtn("social_login_failed");
        CreateRestartBtn("loading_screen_assets_and_balance_out_of_sync");
        CreateRestartBtn("loading_screen_resources_update_required_check_internet");
        // This key is added a second time, so two identical buttons appear.
        CreateRestartBtn("social_token_unused_but_profile_available");
        CreateRestartBtn("loading_screen_resources_corrupted_reinstall_required");
        CreateRestartBtn("loading_screen_not_enough_space_to_install_game_data");

        CloseWindowBtn("appstore_billing_not_available_message");
        CloseWindowBtn("googleplay_billing_not_available_message");

        button.SetActive(false);
    }

    void CreateRestartBtn(string msg)
    {
        var btn = Instantiate(button);
        btn.SetParent(button.transform.parent);
        btn.GetComponentInChildren<Text>().text = msg;
        // The lambda captures msg, so each button shows its own key.
        btn.onClick.AddListener(() =>
        {
            MessageBox.ShowSystemMessage(
                LC.T(msg),
                () =>
                {
                    GameApp.Instance.Restart();
                });

            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        });
    }

    void CloseWindowBtn(string msg)
    {
        var btn = Instantiate(button);
        btn.SetParent(button.transform.parent);
        btn.GetComponentInChildren<Text>().text = msg;
        btn.onClick.AddListener(() =>
        {
            MessageBox.ShowSystemMessage(
                LC.T(msg),
                () =>
                {
                });

            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        });
    }
}
