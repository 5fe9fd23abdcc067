/*
 * Two ways of arranging an atlas: smallest space or columns.
 */
using UnityEngine;

namespace Blaze
{
	public enum AtlasingMode
	{
		SmallestSpace, Columns
	}
}
