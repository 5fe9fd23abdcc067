/*
 * Shows a cut-scene portrait: Activate puts it under a slot at full white, Deactivate dims it to
 * mid-grey, and Hide switches it off.
 */
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(Image))]
public class CutSceneHeroView : MonoBehaviour
{
    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Activate(Transform place)
    {
        gameObject.SetActive(true);
        image.color = Color.white;
        // Passing false keeps the local position and scale, so the portrait takes the slot's
        // placement instead of its old world position.
        transform.SetParent(place, false);
    }

    public void Deactivate()
    {
        image.color = new Color(0.5f, 0.5f, 0.5f);
    }
}
