// Replacement for Elements.Core: byte4, a vector of four byte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four byte components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct byte4 : IEquatable<byte4>
	{
		public readonly byte x;
		public readonly byte y;
		public readonly byte z;
		public readonly byte w;

		public static readonly byte4 Zero = new byte4(0);
		public static readonly byte4 One = new byte4(1);
		public static readonly byte4 MinValue = new byte4(byte.MinValue);
		public static readonly byte4 MaxValue = new byte4(byte.MaxValue);

		public byte4(byte x, byte y, byte z, byte w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public byte4(byte value)
			: this(value, value, value, value)
		{
		}

		public byte4(in byte2 xy, byte z = default, byte w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public byte4(in byte3 xyz, byte w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public byte4(in byte2 xy, in byte2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public byte this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			3 => w,
			_ => default
		};

		public byte2 xy => new byte2(x, y);
		public byte2 yx => new byte2(y, x);
		public byte2 xz => new byte2(x, z);
		public byte3 xyz => new byte3(x, y, z);
		public byte3 xzy => new byte3(x, z, y);
		public byte3 yxz => new byte3(y, x, z);
		public byte3 zyx => new byte3(z, y, x);
		public byte3 zxy => new byte3(z, x, y);
		public byte3 x_z => new byte3(x, default, z);
		public byte3 xy_ => new byte3(x, y, default);
		public byte3 x_y => new byte3(x, default, y);
		public byte3 _xy => new byte3(default, x, y);
		public byte2 x_ => new byte2(x, default);
		public byte2 _y => new byte2(default, y);

		public static byte4 operator +(in byte4 a, in byte4 b) => new byte4((byte)(a.x + b.x), (byte)(a.y + b.y), (byte)(a.z + b.z), (byte)(a.w + b.w));
		public static byte4 operator +(in byte4 a, byte b) => new byte4((byte)(a.x + b), (byte)(a.y + b), (byte)(a.z + b), (byte)(a.w + b));
		public static byte4 operator +(byte a, in byte4 b) => new byte4((byte)(a + b.x), (byte)(a + b.y), (byte)(a + b.z), (byte)(a + b.w));
		public static byte4 operator -(in byte4 a, in byte4 b) => new byte4((byte)(a.x - b.x), (byte)(a.y - b.y), (byte)(a.z - b.z), (byte)(a.w - b.w));
		public static byte4 operator -(in byte4 a, byte b) => new byte4((byte)(a.x - b), (byte)(a.y - b), (byte)(a.z - b), (byte)(a.w - b));
		public static byte4 operator -(byte a, in byte4 b) => new byte4((byte)(a - b.x), (byte)(a - b.y), (byte)(a - b.z), (byte)(a - b.w));
		public static byte4 operator *(in byte4 a, in byte4 b) => new byte4((byte)(a.x * b.x), (byte)(a.y * b.y), (byte)(a.z * b.z), (byte)(a.w * b.w));
		public static byte4 operator *(in byte4 a, byte b) => new byte4((byte)(a.x * b), (byte)(a.y * b), (byte)(a.z * b), (byte)(a.w * b));
		public static byte4 operator *(byte a, in byte4 b) => new byte4((byte)(a * b.x), (byte)(a * b.y), (byte)(a * b.z), (byte)(a * b.w));
		public static byte4 operator /(in byte4 a, in byte4 b) => new byte4((byte)(a.x / b.x), (byte)(a.y / b.y), (byte)(a.z / b.z), (byte)(a.w / b.w));
		public static byte4 operator /(in byte4 a, byte b) => new byte4((byte)(a.x / b), (byte)(a.y / b), (byte)(a.z / b), (byte)(a.w / b));
		public static byte4 operator /(byte a, in byte4 b) => new byte4((byte)(a / b.x), (byte)(a / b.y), (byte)(a / b.z), (byte)(a / b.w));
		public static byte4 operator %(in byte4 a, in byte4 b) => new byte4((byte)(a.x % b.x), (byte)(a.y % b.y), (byte)(a.z % b.z), (byte)(a.w % b.w));
		public static byte4 operator %(in byte4 a, byte b) => new byte4((byte)(a.x % b), (byte)(a.y % b), (byte)(a.z % b), (byte)(a.w % b));
		public static byte4 operator %(byte a, in byte4 b) => new byte4((byte)(a % b.x), (byte)(a % b.y), (byte)(a % b.z), (byte)(a % b.w));
		public static byte4 operator &(in byte4 a, in byte4 b) => new byte4((byte)(a.x & b.x), (byte)(a.y & b.y), (byte)(a.z & b.z), (byte)(a.w & b.w));
		public static byte4 operator |(in byte4 a, in byte4 b) => new byte4((byte)(a.x | b.x), (byte)(a.y | b.y), (byte)(a.z | b.z), (byte)(a.w | b.w));
		public static byte4 operator ^(in byte4 a, in byte4 b) => new byte4((byte)(a.x ^ b.x), (byte)(a.y ^ b.y), (byte)(a.z ^ b.z), (byte)(a.w ^ b.w));
		public static byte4 operator ~(in byte4 a) => new byte4((byte)(~a.x), (byte)(~a.y), (byte)(~a.z), (byte)(~a.w));
		public static byte4 operator <<(in byte4 a, int b) => new byte4((byte)(a.x << b), (byte)(a.y << b), (byte)(a.z << b), (byte)(a.w << b));
		public static byte4 operator >>(in byte4 a, int b) => new byte4((byte)(a.x >> b), (byte)(a.y >> b), (byte)(a.z >> b), (byte)(a.w >> b));

		public static bool4 operator <(in byte4 a, in byte4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in byte4 a, byte b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in byte4 a, in byte4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in byte4 a, byte b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in byte4 a, in byte4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in byte4 a, byte b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in byte4 a, in byte4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in byte4 a, byte b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in byte4 a, in byte4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in byte4 a, in byte4 b) => !(a == b);

		public static implicit operator byte4(in byte2 v) => new byte4(v.x, v.y, default, default);
		public static implicit operator byte4(in byte3 v) => new byte4(v.x, v.y, v.z, default);
		public static explicit operator byte4(in sbyte4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in short4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in ushort4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in int4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in uint4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in long4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in ulong4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in float4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
		public static explicit operator byte4(in double4 v) => new byte4((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);

		public bool Equals(byte4 other) => this == other;

		public override bool Equals(object obj) => obj is byte4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
