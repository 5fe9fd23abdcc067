/*
 * Switches this object's world rotation between the rotation it had at Awake, used for right, and
 * a configured left rotation.
 */
using UnityEngine;

public class ParticleRotation : MonoBehaviour
{
    protected Vector3 rightRotation;

    [SerializeField]
    protected Vector3 leftRotation;

    // Use this for initialization
    void Awake ()
    {
        rightRotation = transform.eulerAngles;
    }

    public void UpdateRotation(bool left)
    {
        transform.eulerAngles = left ? leftRotation : rightRotation;
    }
}
