using UnityEngine;

/// <summary>
/// Shared yield instructions, so coroutines don't allocate one per wait.
/// </summary>
public static class WaitExt
{
	public static readonly WaitForEndOfFrame ForEndOfFrame = new WaitForEndOfFrame();
}
