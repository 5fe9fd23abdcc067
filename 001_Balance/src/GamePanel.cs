/*
 * Its exit handler loads the "map" scene with LoadSceneOnTopWithoutLoading.
 */
using UnityEngine;

public class GamePanel : MonoBehaviour
{
    public void OnExit()
    {
        LoadingManager.Instance.LoadSceneOnTopWithoutLoading("map");
    }
}
