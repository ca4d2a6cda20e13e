// Replacement for Elements.Core: int4, a vector of four int values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four int components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct int4 : IEquatable<int4>
	{
		public readonly int x;
		public readonly int y;
		public readonly int z;
		public readonly int w;

		public static readonly int4 Zero = new int4(0);
		public static readonly int4 One = new int4(1);
		public static readonly int4 MinValue = new int4(int.MinValue);
		public static readonly int4 MaxValue = new int4(int.MaxValue);

		public int4(int x, int y, int z, int w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public int4(int value)
			: this(value, value, value, value)
		{
		}

		public int4(in int2 xy, int z = default, int w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public int4(in int3 xyz, int w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public int4(in int2 xy, in int2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			3 => w,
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

		public static int4 operator +(in int4 a, in int4 b) => new int4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static int4 operator +(in int4 a, int b) => new int4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static int4 operator +(int a, in int4 b) => new int4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static int4 operator -(in int4 a, in int4 b) => new int4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static int4 operator -(in int4 a, int b) => new int4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static int4 operator -(int a, in int4 b) => new int4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static int4 operator *(in int4 a, in int4 b) => new int4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static int4 operator *(in int4 a, int b) => new int4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static int4 operator *(int a, in int4 b) => new int4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static int4 operator /(in int4 a, in int4 b) => new int4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static int4 operator /(in int4 a, int b) => new int4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static int4 operator /(int a, in int4 b) => new int4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static int4 operator %(in int4 a, in int4 b) => new int4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static int4 operator %(in int4 a, int b) => new int4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static int4 operator %(int a, in int4 b) => new int4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static int4 operator -(in int4 a) => new int4(-a.x, -a.y, -a.z, -a.w);
		public static int4 operator &(in int4 a, in int4 b) => new int4(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
		public static int4 operator |(in int4 a, in int4 b) => new int4(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
		public static int4 operator ^(in int4 a, in int4 b) => new int4(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
		public static int4 operator ~(in int4 a) => new int4(~a.x, ~a.y, ~a.z, ~a.w);
		public static int4 operator <<(in int4 a, int b) => new int4(a.x << b, a.y << b, a.z << b, a.w << b);
		public static int4 operator >>(in int4 a, int b) => new int4(a.x >> b, a.y >> b, a.z >> b, a.w >> b);

		public static bool4 operator <(in int4 a, in int4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in int4 a, int b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in int4 a, in int4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in int4 a, int b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in int4 a, in int4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in int4 a, int b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in int4 a, in int4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in int4 a, int b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in int4 a, in int4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in int4 a, in int4 b) => !(a == b);

		public static implicit operator int4(in int2 v) => new int4(v.x, v.y, default, default);
		public static implicit operator int4(in int3 v) => new int4(v.x, v.y, v.z, default);
		public static implicit operator int4(in byte4 v) => new int4(v.x, v.y, v.z, v.w);
		public static implicit operator int4(in sbyte4 v) => new int4(v.x, v.y, v.z, v.w);
		public static implicit operator int4(in short4 v) => new int4(v.x, v.y, v.z, v.w);
		public static implicit operator int4(in ushort4 v) => new int4(v.x, v.y, v.z, v.w);
		public static explicit operator int4(in uint4 v) => new int4((int)v.x, (int)v.y, (int)v.z, (int)v.w);
		public static explicit operator int4(in long4 v) => new int4((int)v.x, (int)v.y, (int)v.z, (int)v.w);
		public static explicit operator int4(in ulong4 v) => new int4((int)v.x, (int)v.y, (int)v.z, (int)v.w);
		public static explicit operator int4(in float4 v) => new int4((int)v.x, (int)v.y, (int)v.z, (int)v.w);
		public static explicit operator int4(in double4 v) => new int4((int)v.x, (int)v.y, (int)v.z, (int)v.w);

		public bool Equals(int4 other) => this == other;

		public override bool Equals(object obj) => obj is int4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
