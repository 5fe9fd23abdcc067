/*
 * Makes UI raycasts miss this object's graphic every time, so pointer events pass through to
 * whatever lies beneath.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    #region Implementation of ICanvasRaycastFilter

    public bool IsRaycastLocationValid(UnityEngine.Vector2 screenPoint, UnityEngine.Camera eventCamera)
    {
        return false;
    }

    #endregion
}
