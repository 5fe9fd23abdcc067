/*
 * An Item subtype that has no fields and no overrides of its own.
 */
using UnityEngine;
using NetworkProtocol;

namespace Balance
{
	public class HiddenItem : Item
	{

	}
}
