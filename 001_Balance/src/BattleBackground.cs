/*
 * A MonoBehaviour whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class BattleBackground : MonoBehaviour 
{
	void Start ()
    {
	}

	void Update ()
    {
	}
}
