// Replacement for Elements.Core: ulong3, a vector of three ulong values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three ulong components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ulong3 : IEquatable<ulong3>
	{
		public readonly ulong x;
		public readonly ulong y;
		public readonly ulong z;

		public static readonly ulong3 Zero = new ulong3(0);
		public static readonly ulong3 One = new ulong3(1);
		public static readonly ulong3 MinValue = new ulong3(ulong.MinValue);
		public static readonly ulong3 MaxValue = new ulong3(ulong.MaxValue);

		public ulong3(ulong x, ulong y, ulong z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public ulong3(ulong value)
			: this(value, value, value)
		{
		}

		public ulong3(in ulong2 xy, ulong z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public ulong this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public ulong2 xy => new ulong2(x, y);
		public ulong2 yx => new ulong2(y, x);
		public ulong2 xz => new ulong2(x, z);
		public ulong3 xyz => new ulong3(x, y, z);
		public ulong3 xzy => new ulong3(x, z, y);
		public ulong3 yxz => new ulong3(y, x, z);
		public ulong3 zyx => new ulong3(z, y, x);
		public ulong3 zxy => new ulong3(z, x, y);
		public ulong3 x_z => new ulong3(x, default, z);
		public ulong3 xy_ => new ulong3(x, y, default);
		public ulong3 x_y => new ulong3(x, default, y);
		public ulong3 _xy => new ulong3(default, x, y);
		public ulong2 x_ => new ulong2(x, default);
		public ulong2 _y => new ulong2(default, y);

		public static ulong3 operator +(in ulong3 a, in ulong3 b) => new ulong3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static ulong3 operator +(in ulong3 a, ulong b) => new ulong3(a.x + b, a.y + b, a.z + b);
		public static ulong3 operator +(ulong a, in ulong3 b) => new ulong3(a + b.x, a + b.y, a + b.z);
		public static ulong3 operator -(in ulong3 a, in ulong3 b) => new ulong3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static ulong3 operator -(in ulong3 a, ulong b) => new ulong3(a.x - b, a.y - b, a.z - b);
		public static ulong3 operator -(ulong a, in ulong3 b) => new ulong3(a - b.x, a - b.y, a - b.z);
		public static ulong3 operator *(in ulong3 a, in ulong3 b) => new ulong3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static ulong3 operator *(in ulong3 a, ulong b) => new ulong3(a.x * b, a.y * b, a.z * b);
		public static ulong3 operator *(ulong a, in ulong3 b) => new ulong3(a * b.x, a * b.y, a * b.z);
		public static ulong3 operator /(in ulong3 a, in ulong3 b) => new ulong3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static ulong3 operator /(in ulong3 a, ulong b) => new ulong3(a.x / b, a.y / b, a.z / b);
		public static ulong3 operator /(ulong a, in ulong3 b) => new ulong3(a / b.x, a / b.y, a / b.z);
		public static ulong3 operator %(in ulong3 a, in ulong3 b) => new ulong3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static ulong3 operator %(in ulong3 a, ulong b) => new ulong3(a.x % b, a.y % b, a.z % b);
		public static ulong3 operator %(ulong a, in ulong3 b) => new ulong3(a % b.x, a % b.y, a % b.z);
		public static ulong3 operator &(in ulong3 a, in ulong3 b) => new ulong3(a.x & b.x, a.y & b.y, a.z & b.z);
		public static ulong3 operator |(in ulong3 a, in ulong3 b) => new ulong3(a.x | b.x, a.y | b.y, a.z | b.z);
		public static ulong3 operator ^(in ulong3 a, in ulong3 b) => new ulong3(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
		public static ulong3 operator ~(in ulong3 a) => new ulong3(~a.x, ~a.y, ~a.z);
		public static ulong3 operator <<(in ulong3 a, int b) => new ulong3(a.x << b, a.y << b, a.z << b);
		public static ulong3 operator >>(in ulong3 a, int b) => new ulong3(a.x >> b, a.y >> b, a.z >> b);

		public static bool3 operator <(in ulong3 a, in ulong3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in ulong3 a, ulong b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in ulong3 a, in ulong3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in ulong3 a, ulong b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in ulong3 a, in ulong3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in ulong3 a, ulong b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in ulong3 a, in ulong3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in ulong3 a, ulong b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in ulong3 a, in ulong3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in ulong3 a, in ulong3 b) => !(a == b);

		public static implicit operator ulong3(in ulong2 v) => new ulong3(v.x, v.y, default);
		public static explicit operator ulong3(in ulong4 v) => new ulong3(v.x, v.y, v.z);
		public static implicit operator ulong3(in byte3 v) => new ulong3(v.x, v.y, v.z);
		public static explicit operator ulong3(in sbyte3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);
		public static explicit operator ulong3(in short3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);
		public static implicit operator ulong3(in ushort3 v) => new ulong3(v.x, v.y, v.z);
		public static explicit operator ulong3(in int3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);
		public static implicit operator ulong3(in uint3 v) => new ulong3(v.x, v.y, v.z);
		public static explicit operator ulong3(in long3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);
		public static explicit operator ulong3(in float3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);
		public static explicit operator ulong3(in double3 v) => new ulong3((ulong)v.x, (ulong)v.y, (ulong)v.z);

		public bool Equals(ulong3 other) => this == other;

		public override bool Equals(object obj) => obj is ulong3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
