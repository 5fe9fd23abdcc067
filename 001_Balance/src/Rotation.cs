using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotationSpeed;

	
	
	
	// Update is called once per frame
	void Update () {
	    // Spins around z at rotationSpeed degrees per second, independent of frame rate.
	    var euler = transform.localEulerAngles;
        euler.z += Time.deltaTime * rotationSpeed;
        transform.localEulerAngles = euler;
	}
}
