// Replacement for Elements.Core: uint3, a vector of three uint values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three uint components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct uint3 : IEquatable<uint3>
	{
		public readonly uint x;
		public readonly uint y;
		public readonly uint z;

		public static readonly uint3 Zero = new uint3(0);
		public static readonly uint3 One = new uint3(1);
		public static readonly uint3 MinValue = new uint3(uint.MinValue);
		public static readonly uint3 MaxValue = new uint3(uint.MaxValue);

		public uint3(uint x, uint y, uint z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public uint3(uint value)
			: this(value, value, value)
		{
		}

		public uint3(in uint2 xy, uint z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public uint this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public uint2 xy => new uint2(x, y);
		public uint2 yx => new uint2(y, x);
		public uint2 xz => new uint2(x, z);
		public uint3 xyz => new uint3(x, y, z);
		public uint3 xzy => new uint3(x, z, y);
		public uint3 yxz => new uint3(y, x, z);
		public uint3 zyx => new uint3(z, y, x);
		public uint3 zxy => new uint3(z, x, y);
		public uint3 x_z => new uint3(x, default, z);
		public uint3 xy_ => new uint3(x, y, default);
		public uint3 x_y => new uint3(x, default, y);
		public uint3 _xy => new uint3(default, x, y);
		public uint2 x_ => new uint2(x, default);
		public uint2 _y => new uint2(default, y);

		public static uint3 operator +(in uint3 a, in uint3 b) => new uint3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static uint3 operator +(in uint3 a, uint b) => new uint3(a.x + b, a.y + b, a.z + b);
		public static uint3 operator +(uint a, in uint3 b) => new uint3(a + b.x, a + b.y, a + b.z);
		public static uint3 operator -(in uint3 a, in uint3 b) => new uint3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static uint3 operator -(in uint3 a, uint b) => new uint3(a.x - b, a.y - b, a.z - b);
		public static uint3 operator -(uint a, in uint3 b) => new uint3(a - b.x, a - b.y, a - b.z);
		public static uint3 operator *(in uint3 a, in uint3 b) => new uint3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static uint3 operator *(in uint3 a, uint b) => new uint3(a.x * b, a.y * b, a.z * b);
		public static uint3 operator *(uint a, in uint3 b) => new uint3(a * b.x, a * b.y, a * b.z);
		public static uint3 operator /(in uint3 a, in uint3 b) => new uint3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static uint3 operator /(in uint3 a, uint b) => new uint3(a.x / b, a.y / b, a.z / b);
		public static uint3 operator /(uint a, in uint3 b) => new uint3(a / b.x, a / b.y, a / b.z);
		public static uint3 operator %(in uint3 a, in uint3 b) => new uint3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static uint3 operator %(in uint3 a, uint b) => new uint3(a.x % b, a.y % b, a.z % b);
		public static uint3 operator %(uint a, in uint3 b) => new uint3(a % b.x, a % b.y, a % b.z);
		public static uint3 operator &(in uint3 a, in uint3 b) => new uint3(a.x & b.x, a.y & b.y, a.z & b.z);
		public static uint3 operator |(in uint3 a, in uint3 b) => new uint3(a.x | b.x, a.y | b.y, a.z | b.z);
		public static uint3 operator ^(in uint3 a, in uint3 b) => new uint3(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
		public static uint3 operator ~(in uint3 a) => new uint3(~a.x, ~a.y, ~a.z);
		public static uint3 operator <<(in uint3 a, int b) => new uint3(a.x << b, a.y << b, a.z << b);
		public static uint3 operator >>(in uint3 a, int b) => new uint3(a.x >> b, a.y >> b, a.z >> b);

		public static bool3 operator <(in uint3 a, in uint3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in uint3 a, uint b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in uint3 a, in uint3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in uint3 a, uint b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in uint3 a, in uint3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in uint3 a, uint b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in uint3 a, in uint3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in uint3 a, uint b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in uint3 a, in uint3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in uint3 a, in uint3 b) => !(a == b);

		public static implicit operator uint3(in uint2 v) => new uint3(v.x, v.y, default);
		public static explicit operator uint3(in uint4 v) => new uint3(v.x, v.y, v.z);
		public static implicit operator uint3(in byte3 v) => new uint3(v.x, v.y, v.z);
		public static explicit operator uint3(in sbyte3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static explicit operator uint3(in short3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static implicit operator uint3(in ushort3 v) => new uint3(v.x, v.y, v.z);
		public static explicit operator uint3(in int3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static explicit operator uint3(in long3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static explicit operator uint3(in ulong3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static explicit operator uint3(in float3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);
		public static explicit operator uint3(in double3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);

		public bool Equals(uint3 other) => this == other;

		public override bool Equals(object obj) => obj is uint3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
