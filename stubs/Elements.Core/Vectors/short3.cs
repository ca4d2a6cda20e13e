// Replacement for Elements.Core: short3, a vector of three short values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three short components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct short3 : IEquatable<short3>
	{
		public readonly short x;
		public readonly short y;
		public readonly short z;

		public static readonly short3 Zero = new short3(0);
		public static readonly short3 One = new short3(1);
		public static readonly short3 MinValue = new short3(short.MinValue);
		public static readonly short3 MaxValue = new short3(short.MaxValue);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly short3 Right = new short3(1, 0, 0);
		public static readonly short3 Left = new short3(-1, 0, 0);
		public static readonly short3 Up = new short3(0, 1, 0);
		public static readonly short3 Down = new short3(0, -1, 0);
		public static readonly short3 Forward = new short3(0, 0, 1);
		public static readonly short3 Backward = new short3(0, 0, -1);

		public short3(short x, short y, short z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public short3(short value)
			: this(value, value, value)
		{
		}

		public short3(in short2 xy, short z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public short this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public short2 xy => new short2(x, y);
		public short2 yx => new short2(y, x);
		public short2 xz => new short2(x, z);
		public short3 xyz => new short3(x, y, z);
		public short3 xzy => new short3(x, z, y);
		public short3 yxz => new short3(y, x, z);
		public short3 zyx => new short3(z, y, x);
		public short3 zxy => new short3(z, x, y);
		public short3 x_z => new short3(x, default, z);
		public short3 xy_ => new short3(x, y, default);
		public short3 x_y => new short3(x, default, y);
		public short3 _xy => new short3(default, x, y);
		public short2 x_ => new short2(x, default);
		public short2 _y => new short2(default, y);

		public static short3 operator +(in short3 a, in short3 b) => new short3((short)(a.x + b.x), (short)(a.y + b.y), (short)(a.z + b.z));
		public static short3 operator +(in short3 a, short b) => new short3((short)(a.x + b), (short)(a.y + b), (short)(a.z + b));
		public static short3 operator +(short a, in short3 b) => new short3((short)(a + b.x), (short)(a + b.y), (short)(a + b.z));
		public static short3 operator -(in short3 a, in short3 b) => new short3((short)(a.x - b.x), (short)(a.y - b.y), (short)(a.z - b.z));
		public static short3 operator -(in short3 a, short b) => new short3((short)(a.x - b), (short)(a.y - b), (short)(a.z - b));
		public static short3 operator -(short a, in short3 b) => new short3((short)(a - b.x), (short)(a - b.y), (short)(a - b.z));
		public static short3 operator *(in short3 a, in short3 b) => new short3((short)(a.x * b.x), (short)(a.y * b.y), (short)(a.z * b.z));
		public static short3 operator *(in short3 a, short b) => new short3((short)(a.x * b), (short)(a.y * b), (short)(a.z * b));
		public static short3 operator *(short a, in short3 b) => new short3((short)(a * b.x), (short)(a * b.y), (short)(a * b.z));
		public static short3 operator /(in short3 a, in short3 b) => new short3((short)(a.x / b.x), (short)(a.y / b.y), (short)(a.z / b.z));
		public static short3 operator /(in short3 a, short b) => new short3((short)(a.x / b), (short)(a.y / b), (short)(a.z / b));
		public static short3 operator /(short a, in short3 b) => new short3((short)(a / b.x), (short)(a / b.y), (short)(a / b.z));
		public static short3 operator %(in short3 a, in short3 b) => new short3((short)(a.x % b.x), (short)(a.y % b.y), (short)(a.z % b.z));
		public static short3 operator %(in short3 a, short b) => new short3((short)(a.x % b), (short)(a.y % b), (short)(a.z % b));
		public static short3 operator %(short a, in short3 b) => new short3((short)(a % b.x), (short)(a % b.y), (short)(a % b.z));
		public static short3 operator -(in short3 a) => new short3((short)(-a.x), (short)(-a.y), (short)(-a.z));
		public static short3 operator &(in short3 a, in short3 b) => new short3((short)(a.x & b.x), (short)(a.y & b.y), (short)(a.z & b.z));
		public static short3 operator |(in short3 a, in short3 b) => new short3((short)(a.x | b.x), (short)(a.y | b.y), (short)(a.z | b.z));
		public static short3 operator ^(in short3 a, in short3 b) => new short3((short)(a.x ^ b.x), (short)(a.y ^ b.y), (short)(a.z ^ b.z));
		public static short3 operator ~(in short3 a) => new short3((short)(~a.x), (short)(~a.y), (short)(~a.z));
		public static short3 operator <<(in short3 a, int b) => new short3((short)(a.x << b), (short)(a.y << b), (short)(a.z << b));
		public static short3 operator >>(in short3 a, int b) => new short3((short)(a.x >> b), (short)(a.y >> b), (short)(a.z >> b));

		public static bool3 operator <(in short3 a, in short3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in short3 a, short b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in short3 a, in short3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in short3 a, short b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in short3 a, in short3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in short3 a, short b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in short3 a, in short3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in short3 a, short b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in short3 a, in short3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in short3 a, in short3 b) => !(a == b);

		public static implicit operator short3(in short2 v) => new short3(v.x, v.y, default);
		public static explicit operator short3(in short4 v) => new short3(v.x, v.y, v.z);
		public static implicit operator short3(in byte3 v) => new short3(v.x, v.y, v.z);
		public static implicit operator short3(in sbyte3 v) => new short3(v.x, v.y, v.z);
		public static explicit operator short3(in ushort3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in int3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in uint3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in long3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in ulong3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in float3 v) => new short3((short)v.x, (short)v.y, (short)v.z);
		public static explicit operator short3(in double3 v) => new short3((short)v.x, (short)v.y, (short)v.z);

		public bool Equals(short3 other) => this == other;

		public override bool Equals(object obj) => obj is short3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
