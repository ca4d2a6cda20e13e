// Replacement for Elements.Core: int3, a vector of three int values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three int components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct int3 : IEquatable<int3>
	{
		/// <summary>
		/// Holds three immutable ints and returns every result as a new value. Arithmetic, bitwise
		/// and shift operators work per component under C# integer rules, so a zero divisor
		/// component throws DivideByZeroException, and -7 % 3 gives -1. Comparisons give a bool3
		/// mask, while == and != fold the three components into one bool that Equals also uses. An
		/// int2 widens implicitly with z set to zero. Unsigned, long, float and double vectors
		/// convert only through explicit per-component casts, so a float3 of (1.9, -1.9, 0.5)
		/// becomes (1, -1, 0). The axis constants are unit steps, with Left, Down and Backward the
		/// negatives of Right, Up and Forward.
		/// </summary>
		public readonly int x;
		public readonly int y;
		public readonly int z;

		public static readonly int3 Zero = new int3(0);
		public static readonly int3 One = new int3(1);
		public static readonly int3 MinValue = new int3(int.MinValue);
		public static readonly int3 MaxValue = new int3(int.MaxValue);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly int3 Right = new int3(1, 0, 0);
		public static readonly int3 Left = new int3(-1, 0, 0);
		public static readonly int3 Up = new int3(0, 1, 0);
		public static readonly int3 Down = new int3(0, -1, 0);
		public static readonly int3 Forward = new int3(0, 0, 1);
		public static readonly int3 Backward = new int3(0, 0, -1);

		public int3(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public int3(int value)
			: this(value, value, value)
		{
		}

		public int3(in int2 xy, int z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public int this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public int2 xy => new int2(x, y);
		public int2 yx => new int2(y, x);
		public int2 xz => new int2(x, z);
		public int3 xyz => new int3(x, y, z);
		public int3 xzy => new int3(x, z, y);
		public int3 yxz => new int3(y, x, z);
		public int3 zyx => new int3(z, y, x);
		public int3 zxy => new int3(z, x, y);
		public int3 x_z => new int3(x, default, z);
		public int3 xy_ => new int3(x, y, default);
		public int3 x_y => new int3(x, default, y);
		public int3 _xy => new int3(default, x, y);
		public int2 x_ => new int2(x, default);
		public int2 _y => new int2(default, y);

		public static int3 operator +(in int3 a, in int3 b) => new int3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static int3 operator +(in int3 a, int b) => new int3(a.x + b, a.y + b, a.z + b);
		public static int3 operator +(int a, in int3 b) => new int3(a + b.x, a + b.y, a + b.z);
		public static int3 operator -(in int3 a, in int3 b) => new int3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static int3 operator -(in int3 a, int b) => new int3(a.x - b, a.y - b, a.z - b);
		public static int3 operator -(int a, in int3 b) => new int3(a - b.x, a - b.y, a - b.z);
		public static int3 operator *(in int3 a, in int3 b) => new int3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static int3 operator *(in int3 a, int b) => new int3(a.x * b, a.y * b, a.z * b);
		public static int3 operator *(int a, in int3 b) => new int3(a * b.x, a * b.y, a * b.z);
		public static int3 operator /(in int3 a, in int3 b) => new int3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static int3 operator /(in int3 a, int b) => new int3(a.x / b, a.y / b, a.z / b);
		public static int3 operator /(int a, in int3 b) => new int3(a / b.x, a / b.y, a / b.z);
		public static int3 operator %(in int3 a, in int3 b) => new int3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static int3 operator %(in int3 a, int b) => new int3(a.x % b, a.y % b, a.z % b);
		public static int3 operator %(int a, in int3 b) => new int3(a % b.x, a % b.y, a % b.z);
		public static int3 operator -(in int3 a) => new int3(-a.x, -a.y, -a.z);
		public static int3 operator &(in int3 a, in int3 b) => new int3(a.x & b.x, a.y & b.y, a.z & b.z);
		public static int3 operator |(in int3 a, in int3 b) => new int3(a.x | b.x, a.y | b.y, a.z | b.z);
		public static int3 operator ^(in int3 a, in int3 b) => new int3(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
		public static int3 operator ~(in int3 a) => new int3(~a.x, ~a.y, ~a.z);
		public static int3 operator <<(in int3 a, int b) => new int3(a.x << b, a.y << b, a.z << b);
		public static int3 operator >>(in int3 a, int b) => new int3(a.x >> b, a.y >> b, a.z >> b);

		public static bool3 operator <(in int3 a, in int3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in int3 a, int b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in int3 a, in int3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in int3 a, int b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in int3 a, in int3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in int3 a, int b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in int3 a, in int3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in int3 a, int b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in int3 a, in int3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in int3 a, in int3 b) => !(a == b);

		public static implicit operator int3(in int2 v) => new int3(v.x, v.y, default);
		public static explicit operator int3(in int4 v) => new int3(v.x, v.y, v.z);
		public static implicit operator int3(in byte3 v) => new int3(v.x, v.y, v.z);
		public static implicit operator int3(in sbyte3 v) => new int3(v.x, v.y, v.z);
		public static implicit operator int3(in short3 v) => new int3(v.x, v.y, v.z);
		public static implicit operator int3(in ushort3 v) => new int3(v.x, v.y, v.z);
		public static explicit operator int3(in uint3 v) => new int3((int)v.x, (int)v.y, (int)v.z);
		public static explicit operator int3(in long3 v) => new int3((int)v.x, (int)v.y, (int)v.z);
		public static explicit operator int3(in ulong3 v) => new int3((int)v.x, (int)v.y, (int)v.z);
		public static explicit operator int3(in float3 v) => new int3((int)v.x, (int)v.y, (int)v.z);
		public static explicit operator int3(in double3 v) => new int3((int)v.x, (int)v.y, (int)v.z);

		public bool Equals(int3 other) => this == other;

		public override bool Equals(object obj) => obj is int3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
