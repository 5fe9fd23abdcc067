/*
 * Turns the label white while auto battle is on, black otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoButtonState : MonoBehaviour
{
    [SerializeField]
    protected Text text;

    public void OnAutoBattle(bool enable)
    {
        text.color = !enable ? Color.black : Color.white;
    }
}
