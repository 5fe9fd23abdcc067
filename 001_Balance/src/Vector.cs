using System;

/// <summary>
/// A point or a velocity on the battlefield: x runs along the lines (line is x truncated), y across
/// them. Doubles, so the simulation does not depend on the engine's float vectors.
/// </summary>
public struct Vector
{
	public double x;
	public double y;

	public static readonly Vector zero = new Vector(0, 0);

	public Vector(double x, double y)
	{
		this.x = x;
		this.y = y;
	}

	public double sqrMagnitude { get { return x * x + y * y; } }
	public double magnitude { get { return Math.Sqrt(sqrMagnitude); } }

	public static Vector operator +(Vector a, Vector b) { return new Vector(a.x + b.x, a.y + b.y); }
	public static Vector operator -(Vector a, Vector b) { return new Vector(a.x - b.x, a.y - b.y); }
	public static Vector operator -(Vector a) { return new Vector(-a.x, -a.y); }
	public static Vector operator *(Vector a, double d) { return new Vector(a.x * d, a.y * d); }
	public static Vector operator *(double d, Vector a) { return new Vector(a.x * d, a.y * d); }
	public static Vector operator /(Vector a, double d) { return new Vector(a.x / d, a.y / d); }
	public static implicit operator Vector(Vector2Int v) { return new Vector(v.x, v.y); }

	public static bool operator ==(Vector a, Vector b) { return a.x == b.x && a.y == b.y; }
	public static bool operator !=(Vector a, Vector b) { return !(a == b); }

	public override bool Equals(object obj) { return obj is Vector && this == (Vector)obj; }
	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
	public override string ToString() { return string.Format("({0}, {1})", x, y); }
}
