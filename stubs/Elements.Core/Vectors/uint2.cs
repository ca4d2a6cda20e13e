// Replacement for Elements.Core: uint2, a vector of two uint values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two uint components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct uint2 : IEquatable<uint2>
	{
		public readonly uint x;
		public readonly uint y;

		public static readonly uint2 Zero = new uint2(0);
		public static readonly uint2 One = new uint2(1);
		public static readonly uint2 MinValue = new uint2(uint.MinValue);
		public static readonly uint2 MaxValue = new uint2(uint.MaxValue);

		public uint2(uint x, uint y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public uint2(uint value)
			: this(value, value)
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
			_ => default
		};

		public uint2 xy => new uint2(x, y);
		public uint2 yx => new uint2(y, x);
		public uint3 xy_ => new uint3(x, y, default);
		public uint3 x_y => new uint3(x, default, y);
		public uint3 _xy => new uint3(default, x, y);
		public uint2 x_ => new uint2(x, default);
		public uint2 _y => new uint2(default, y);

		public static uint2 operator +(in uint2 a, in uint2 b) => new uint2(a.x + b.x, a.y + b.y);
		public static uint2 operator +(in uint2 a, uint b) => new uint2(a.x + b, a.y + b);
		public static uint2 operator +(uint a, in uint2 b) => new uint2(a + b.x, a + b.y);
		public static uint2 operator -(in uint2 a, in uint2 b) => new uint2(a.x - b.x, a.y - b.y);
		public static uint2 operator -(in uint2 a, uint b) => new uint2(a.x - b, a.y - b);
		public static uint2 operator -(uint a, in uint2 b) => new uint2(a - b.x, a - b.y);
		public static uint2 operator *(in uint2 a, in uint2 b) => new uint2(a.x * b.x, a.y * b.y);
		public static uint2 operator *(in uint2 a, uint b) => new uint2(a.x * b, a.y * b);
		public static uint2 operator *(uint a, in uint2 b) => new uint2(a * b.x, a * b.y);
		public static uint2 operator /(in uint2 a, in uint2 b) => new uint2(a.x / b.x, a.y / b.y);
		public static uint2 operator /(in uint2 a, uint b) => new uint2(a.x / b, a.y / b);
		public static uint2 operator /(uint a, in uint2 b) => new uint2(a / b.x, a / b.y);
		public static uint2 operator %(in uint2 a, in uint2 b) => new uint2(a.x % b.x, a.y % b.y);
		public static uint2 operator %(in uint2 a, uint b) => new uint2(a.x % b, a.y % b);
		public static uint2 operator %(uint a, in uint2 b) => new uint2(a % b.x, a % b.y);
		public static uint2 operator &(in uint2 a, in uint2 b) => new uint2(a.x & b.x, a.y & b.y);
		public static uint2 operator |(in uint2 a, in uint2 b) => new uint2(a.x | b.x, a.y | b.y);
		public static uint2 operator ^(in uint2 a, in uint2 b) => new uint2(a.x ^ b.x, a.y ^ b.y);
		public static uint2 operator ~(in uint2 a) => new uint2(~a.x, ~a.y);
		public static uint2 operator <<(in uint2 a, int b) => new uint2(a.x << b, a.y << b);
		public static uint2 operator >>(in uint2 a, int b) => new uint2(a.x >> b, a.y >> b);

		public static bool2 operator <(in uint2 a, in uint2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in uint2 a, uint b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in uint2 a, in uint2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in uint2 a, uint b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in uint2 a, in uint2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in uint2 a, uint b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in uint2 a, in uint2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in uint2 a, uint b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in uint2 a, in uint2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in uint2 a, in uint2 b) => !(a == b);

		public static explicit operator uint2(in uint3 v) => new uint2(v.x, v.y);
		public static explicit operator uint2(in uint4 v) => new uint2(v.x, v.y);
		public static implicit operator uint2(in byte2 v) => new uint2(v.x, v.y);
		public static explicit operator uint2(in sbyte2 v) => new uint2((uint)v.x, (uint)v.y);
		public static explicit operator uint2(in short2 v) => new uint2((uint)v.x, (uint)v.y);
		public static implicit operator uint2(in ushort2 v) => new uint2(v.x, v.y);
		public static explicit operator uint2(in int2 v) => new uint2((uint)v.x, (uint)v.y);
		public static explicit operator uint2(in long2 v) => new uint2((uint)v.x, (uint)v.y);
		public static explicit operator uint2(in ulong2 v) => new uint2((uint)v.x, (uint)v.y);
		public static explicit operator uint2(in float2 v) => new uint2((uint)v.x, (uint)v.y);
		public static explicit operator uint2(in double2 v) => new uint2((uint)v.x, (uint)v.y);

		public bool Equals(uint2 other) => this == other;

		public override bool Equals(object obj) => obj is uint2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
