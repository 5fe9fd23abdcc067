/*
 * Empty component whose prefab carries the start window provider components.
 */
using UnityEngine;

public class StartWindowProviders : MonoBehaviour {
}
