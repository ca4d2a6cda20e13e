// Replacement for Elements.Core: bool2, a vector of two bool values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two bool components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct bool2 : IEquatable<bool2>
	{
		public readonly bool x;
		public readonly bool y;

		public static readonly bool2 True = new bool2(true);
		public static readonly bool2 False = new bool2(false);

		public bool2(bool x, bool y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public bool2(bool value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public bool this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public bool2 xy => new bool2(x, y);
		public bool2 yx => new bool2(y, x);
		public bool3 xy_ => new bool3(x, y, default);
		public bool3 x_y => new bool3(x, default, y);
		public bool3 _xy => new bool3(default, x, y);
		public bool2 x_ => new bool2(x, default);
		public bool2 _y => new bool2(default, y);
		public static bool2 operator &(in bool2 a, in bool2 b) => new bool2(a.x & b.x, a.y & b.y);
		public static bool2 operator |(in bool2 a, in bool2 b) => new bool2(a.x | b.x, a.y | b.y);
		public static bool2 operator ^(in bool2 a, in bool2 b) => new bool2(a.x ^ b.x, a.y ^ b.y);
		public static bool2 operator !(in bool2 a) => new bool2(!a.x, !a.y);

		public bool Any() => x || y;
		public bool All() => x && y;

		public static bool operator ==(in bool2 a, in bool2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in bool2 a, in bool2 b) => !(a == b);

		public static explicit operator bool2(in bool3 v) => new bool2(v.x, v.y);
		public static explicit operator bool2(in bool4 v) => new bool2(v.x, v.y);

		public bool Equals(bool2 other) => this == other;

		public override bool Equals(object obj) => obj is bool2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
