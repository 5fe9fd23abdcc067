/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using NetworkProtocol;

public class BackButtonHolder : MonoBehaviour
{
}
