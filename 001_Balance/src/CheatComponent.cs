/*
 * Cheat base that removes just this component when no cheat manager exists.
 */
using UnityEngine;

public class CheatComponent : MonoBehaviour
{
    protected virtual void Awake()
    {
        if(CheatManager.Enabled == false)
        {
            DestroyImmediate(this);
        }
    }
}
