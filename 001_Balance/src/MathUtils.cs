/*
 * Rounds a positive integer up to a power of two.
 */
using UnityEngine;

public static class MathUtils
{
    public static int ToNearestPowOfTwo(int number)
    {
        // For 5, log2 is about 2.32, its ceiling is 3, and the result is 8.
        return (int) Mathf.Pow(2, Mathf.Ceil(Mathf.Log(number)/Mathf.Log(2)));
    }
}
