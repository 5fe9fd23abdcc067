/*
 * Switches the particles transform's local rotation between its Awake value, used for right, and a
 * configured left value; UpdateRotationAutomatic picks left when the parent's X scale is negative,
 * that is, when the parent is mirrored.
 */
using UnityEngine;

public class ParticleSystemDirection : MonoBehaviour
{
    [SerializeField]
    protected Transform particles;

    protected Vector3 rightRotation;

    [SerializeField]
    protected Vector3 leftRotation;

    // Use this for initialization
    void Awake ()
    {
        rightRotation = particles.localEulerAngles;
    }

    public void UpdateRotationAutomatic()
    {
        UpdateRotation(transform.parent.localScale.x < 0);
    }

    public void UpdateRotation(bool left)
    {
        particles.localEulerAngles = left ? leftRotation : rightRotation;
    }
}
