/*
 * Pushes a sprite and a count string onto two serialized UI elements through write-only
 * properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconWithAmount : MonoBehaviour {
    [SerializeField] Text countText;
    [SerializeField] Image iconImage;

    public Sprite icon {
        set {
            iconImage.sprite = value;
        }
    }

    public string count {
        set {
            // Count text is optional; without a reference the value is dropped.
            if (countText != null) countText.text = value;
        }
    }
}
