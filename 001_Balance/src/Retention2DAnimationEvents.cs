/*
 * Relays the light animation's point events to whichever of the two windows is assigned; both are
 * called if both are set.
 */
using UnityEngine;

public class Retention2DAnimationEvents : MonoBehaviour {

    [SerializeField]
    protected Retention2DActionWindow actionWindow;

    [SerializeField]
    protected PriestessChestInfo priestessWindow;

    public void OnPoint(int index) {
        if (this.actionWindow) {
            this.actionWindow.PlaySelectAnimation(index);
        }
        if (this.priestessWindow) {
            this.priestessWindow.PlaySelectAnimation(index);
        }
    }
}
