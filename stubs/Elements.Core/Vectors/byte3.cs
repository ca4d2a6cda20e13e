// Replacement for Elements.Core: byte3, a vector of three byte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three byte components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct byte3 : IEquatable<byte3>
	{
		public readonly byte x;
		public readonly byte y;
		public readonly byte z;

		public static readonly byte3 Zero = new byte3(0);
		public static readonly byte3 One = new byte3(1);
		public static readonly byte3 MinValue = new byte3(byte.MinValue);
		public static readonly byte3 MaxValue = new byte3(byte.MaxValue);

		public byte3(byte x, byte y, byte z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public byte3(byte value)
			: this(value, value, value)
		{
		}

		public byte3(in byte2 xy, byte z = default)
			: this(xy.x, xy.y, z)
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

		public static byte3 operator +(in byte3 a, in byte3 b) => new byte3((byte)(a.x + b.x), (byte)(a.y + b.y), (byte)(a.z + b.z));
		public static byte3 operator +(in byte3 a, byte b) => new byte3((byte)(a.x + b), (byte)(a.y + b), (byte)(a.z + b));
		public static byte3 operator +(byte a, in byte3 b) => new byte3((byte)(a + b.x), (byte)(a + b.y), (byte)(a + b.z));
		public static byte3 operator -(in byte3 a, in byte3 b) => new byte3((byte)(a.x - b.x), (byte)(a.y - b.y), (byte)(a.z - b.z));
		public static byte3 operator -(in byte3 a, byte b) => new byte3((byte)(a.x - b), (byte)(a.y - b), (byte)(a.z - b));
		public static byte3 operator -(byte a, in byte3 b) => new byte3((byte)(a - b.x), (byte)(a - b.y), (byte)(a - b.z));
		public static byte3 operator *(in byte3 a, in byte3 b) => new byte3((byte)(a.x * b.x), (byte)(a.y * b.y), (byte)(a.z * b.z));
		public static byte3 operator *(in byte3 a, byte b) => new byte3((byte)(a.x * b), (byte)(a.y * b), (byte)(a.z * b));
		public static byte3 operator *(byte a, in byte3 b) => new byte3((byte)(a * b.x), (byte)(a * b.y), (byte)(a * b.z));
		public static byte3 operator /(in byte3 a, in byte3 b) => new byte3((byte)(a.x / b.x), (byte)(a.y / b.y), (byte)(a.z / b.z));
		public static byte3 operator /(in byte3 a, byte b) => new byte3((byte)(a.x / b), (byte)(a.y / b), (byte)(a.z / b));
		public static byte3 operator /(byte a, in byte3 b) => new byte3((byte)(a / b.x), (byte)(a / b.y), (byte)(a / b.z));
		public static byte3 operator %(in byte3 a, in byte3 b) => new byte3((byte)(a.x % b.x), (byte)(a.y % b.y), (byte)(a.z % b.z));
		public static byte3 operator %(in byte3 a, byte b) => new byte3((byte)(a.x % b), (byte)(a.y % b), (byte)(a.z % b));
		public static byte3 operator %(byte a, in byte3 b) => new byte3((byte)(a % b.x), (byte)(a % b.y), (byte)(a % b.z));
		public static byte3 operator &(in byte3 a, in byte3 b) => new byte3((byte)(a.x & b.x), (byte)(a.y & b.y), (byte)(a.z & b.z));
		public static byte3 operator |(in byte3 a, in byte3 b) => new byte3((byte)(a.x | b.x), (byte)(a.y | b.y), (byte)(a.z | b.z));
		public static byte3 operator ^(in byte3 a, in byte3 b) => new byte3((byte)(a.x ^ b.x), (byte)(a.y ^ b.y), (byte)(a.z ^ b.z));
		public static byte3 operator ~(in byte3 a) => new byte3((byte)(~a.x), (byte)(~a.y), (byte)(~a.z));
		public static byte3 operator <<(in byte3 a, int b) => new byte3((byte)(a.x << b), (byte)(a.y << b), (byte)(a.z << b));
		public static byte3 operator >>(in byte3 a, int b) => new byte3((byte)(a.x >> b), (byte)(a.y >> b), (byte)(a.z >> b));

		public static bool3 operator <(in byte3 a, in byte3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in byte3 a, byte b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in byte3 a, in byte3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in byte3 a, byte b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in byte3 a, in byte3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in byte3 a, byte b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in byte3 a, in byte3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in byte3 a, byte b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in byte3 a, in byte3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in byte3 a, in byte3 b) => !(a == b);

		public static implicit operator byte3(in byte2 v) => new byte3(v.x, v.y, default);
		public static explicit operator byte3(in byte4 v) => new byte3(v.x, v.y, v.z);
		public static explicit operator byte3(in sbyte3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in short3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in ushort3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in int3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in uint3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in long3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in ulong3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in float3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);
		public static explicit operator byte3(in double3 v) => new byte3((byte)v.x, (byte)v.y, (byte)v.z);

		public bool Equals(byte3 other) => this == other;

		public override bool Equals(object obj) => obj is byte3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
