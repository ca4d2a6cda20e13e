// Replacement for Elements.Core: long3, a vector of three long values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three long components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct long3 : IEquatable<long3>
	{
		public readonly long x;
		public readonly long y;
		public readonly long z;

		public static readonly long3 Zero = new long3(0);
		public static readonly long3 One = new long3(1);
		public static readonly long3 MinValue = new long3(long.MinValue);
		public static readonly long3 MaxValue = new long3(long.MaxValue);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly long3 Right = new long3(1, 0, 0);
		public static readonly long3 Left = new long3(-1, 0, 0);
		public static readonly long3 Up = new long3(0, 1, 0);
		public static readonly long3 Down = new long3(0, -1, 0);
		public static readonly long3 Forward = new long3(0, 0, 1);
		public static readonly long3 Backward = new long3(0, 0, -1);

		public long3(long x, long y, long z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public long3(long value)
			: this(value, value, value)
		{
		}

		public long3(in long2 xy, long z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public long this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public long2 xy => new long2(x, y);
		public long2 yx => new long2(y, x);
		public long2 xz => new long2(x, z);
		public long3 xyz => new long3(x, y, z);
		public long3 xzy => new long3(x, z, y);
		public long3 yxz => new long3(y, x, z);
		public long3 zyx => new long3(z, y, x);
		public long3 zxy => new long3(z, x, y);
		public long3 x_z => new long3(x, default, z);
		public long3 xy_ => new long3(x, y, default);
		public long3 x_y => new long3(x, default, y);
		public long3 _xy => new long3(default, x, y);
		public long2 x_ => new long2(x, default);
		public long2 _y => new long2(default, y);

		public static long3 operator +(in long3 a, in long3 b) => new long3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static long3 operator +(in long3 a, long b) => new long3(a.x + b, a.y + b, a.z + b);
		public static long3 operator +(long a, in long3 b) => new long3(a + b.x, a + b.y, a + b.z);
		public static long3 operator -(in long3 a, in long3 b) => new long3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static long3 operator -(in long3 a, long b) => new long3(a.x - b, a.y - b, a.z - b);
		public static long3 operator -(long a, in long3 b) => new long3(a - b.x, a - b.y, a - b.z);
		public static long3 operator *(in long3 a, in long3 b) => new long3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static long3 operator *(in long3 a, long b) => new long3(a.x * b, a.y * b, a.z * b);
		public static long3 operator *(long a, in long3 b) => new long3(a * b.x, a * b.y, a * b.z);
		public static long3 operator /(in long3 a, in long3 b) => new long3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static long3 operator /(in long3 a, long b) => new long3(a.x / b, a.y / b, a.z / b);
		public static long3 operator /(long a, in long3 b) => new long3(a / b.x, a / b.y, a / b.z);
		public static long3 operator %(in long3 a, in long3 b) => new long3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static long3 operator %(in long3 a, long b) => new long3(a.x % b, a.y % b, a.z % b);
		public static long3 operator %(long a, in long3 b) => new long3(a % b.x, a % b.y, a % b.z);
		public static long3 operator -(in long3 a) => new long3(-a.x, -a.y, -a.z);
		public static long3 operator &(in long3 a, in long3 b) => new long3(a.x & b.x, a.y & b.y, a.z & b.z);
		public static long3 operator |(in long3 a, in long3 b) => new long3(a.x | b.x, a.y | b.y, a.z | b.z);
		public static long3 operator ^(in long3 a, in long3 b) => new long3(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
		public static long3 operator ~(in long3 a) => new long3(~a.x, ~a.y, ~a.z);
		public static long3 operator <<(in long3 a, int b) => new long3(a.x << b, a.y << b, a.z << b);
		public static long3 operator >>(in long3 a, int b) => new long3(a.x >> b, a.y >> b, a.z >> b);

		public static bool3 operator <(in long3 a, in long3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in long3 a, long b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in long3 a, in long3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in long3 a, long b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in long3 a, in long3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in long3 a, long b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in long3 a, in long3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in long3 a, long b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in long3 a, in long3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in long3 a, in long3 b) => !(a == b);

		public static implicit operator long3(in long2 v) => new long3(v.x, v.y, default);
		public static explicit operator long3(in long4 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in byte3 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in sbyte3 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in short3 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in ushort3 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in int3 v) => new long3(v.x, v.y, v.z);
		public static implicit operator long3(in uint3 v) => new long3(v.x, v.y, v.z);
		public static explicit operator long3(in ulong3 v) => new long3((long)v.x, (long)v.y, (long)v.z);
		public static explicit operator long3(in float3 v) => new long3((long)v.x, (long)v.y, (long)v.z);
		public static explicit operator long3(in double3 v) => new long3((long)v.x, (long)v.y, (long)v.z);

		public bool Equals(long3 other) => this == other;

		public override bool Equals(object obj) => obj is long3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
