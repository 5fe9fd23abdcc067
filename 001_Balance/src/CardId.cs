/*
 * Wraps an int identifier that converts implicitly to and from int and prints as its number; none
 * is the default, zero.
 */
using UnityEngine;

public struct CardId
{
    public int Value { get; private set; }
    public static readonly CardId none = default(CardId);
    public override string ToString()
    {
        return Value.ToString();
    }
    public static implicit operator CardId(int value)
    {
        return new CardId { Value = value };
    }
    public static implicit operator int(CardId instance)
    {
        return instance.Value;
    }
}
