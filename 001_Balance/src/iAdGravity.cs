/*
 * Vertical anchoring choice with two values, top and bottom.
 */
using UnityEngine;

public enum iAdGravity{
	TOP,
	BOTTOM
}
