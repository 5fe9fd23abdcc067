/*
 * Cheat base that destroys its whole GameObject when no cheat manager exists.
 */
using UnityEngine;

public class CheatObject : MonoBehaviour
{
    protected virtual void Awake()
    {
        if (CheatManager.Enabled == false)
        {
            DestroyImmediate(this.gameObject);
        }
    }
}
