/*
 * Exposes one public ParticleSystem field on a GameObject.
 */
using UnityEngine;

public class ParticleSystemHolder : MonoBehaviour {
	public ParticleSystem particleSystem;
}
