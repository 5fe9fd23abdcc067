/*
 * Frames a UI object with a dark overlay: it places the overlay over the object and scales it to
 * the object's largest rect. Move and SetSize then adjust the overlay's position and scale.
 */
using System;
using System.Linq;
using UnityEngine;

public class TutorialHighlightController : MonoBehaviour
{
    [SerializeField]
    protected GameObject dark;
    [SerializeField]
    protected float originalHoleSize;

    public void SetHighlightedObject(UnityEngine.Object obj)
    {
        // Parents the overlay under the target briefly, forces a canvas layout update, then
        // returns it to its old parent while keeping its world position and restoring its
        // rotation.
        var oldParent = dark.transform.parent;
        var oldRotation = dark.transform.rotation;
        dark.transform.SetParent(obj);
        Canvas.ForceUpdateCanvases();
        dark.transform.SetParent(oldParent, worldPositionStays: true);
        dark.transform.rotation = oldRotation;

        var maxWidth = originalHoleSize;
        var maxHeight = originalHoleSize;
        // GetComponentsInChildren includes the object itself, so its own rect counts toward the
        // maximum.
        var  children = obj.GetGameObject().GetComponentsInChildren<RectTransform>();
        foreach(var child in children) {
            if(child.rect.width > maxWidth)
                maxWidth = child.rect.width;
            if(child.rect.height > maxHeight)
                maxHeight = child.rect.height;
        }
        // Scale is the largest width or height divided by originalHoleSize, but never below 5. For
        // example, with a hole size of 100, a widest rect of 300 gives 3, which becomes 5, and 800
        // gives 8.
        var sizeX = Mathf.Max(maxWidth / originalHoleSize,5);
        var sizeY = Mathf.Max(maxHeight / originalHoleSize,5);
        
        dark.transform.SetScaleX(sizeX);
        dark.transform.SetScaleY(sizeY);
        dark.SetActive(true);
    }
    
    public void Move(Vector2 offset)
    {
        // Offsets add up in local space, so repeated calls keep moving the overlay.
        dark.transform.localPosition += (Vector3)offset;
    }

    public void SetSize(Vector2 size)
    {
        var sizeX = Mathf.Max(size.x / originalHoleSize, 5);
        var sizeY = Mathf.Max(size.y / originalHoleSize, 5);

        dark.transform.SetScaleX(sizeX);
        dark.transform.SetScaleY(sizeY);
    }
}
