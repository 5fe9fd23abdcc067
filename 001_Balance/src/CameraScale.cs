/*
 * Ties a UI slider to the shared UniqueCamera zoom: Start copies the slider's range onto the
 * camera and applies its value, and UpdateZoom reapplies the slider's current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScale : MonoBehaviour
{
    [SerializeField]
    protected Slider slider;

	// Use this for initialization
	void Start ()
	{
	    SingletonPrefabObj<UniqueCamera>.Instance.minZoom = slider.minValue;
	    SingletonPrefabObj<UniqueCamera>.Instance.maxZoom = slider.maxValue;
        SingletonPrefabObj<UniqueCamera>.Instance.updateOrthoSize = true;
	    SingletonPrefabObj<UniqueCamera>.Instance.SetZoom(slider.value) ;
	}

    public void UpdateZoom()
    {
        SingletonPrefabObj<UniqueCamera>.Instance.SetZoom(slider.value);
    }
}
