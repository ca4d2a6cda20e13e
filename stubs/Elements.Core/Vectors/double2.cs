// Replacement for Elements.Core: double2, a vector of two double values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two double components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct double2 : IEquatable<double2>
	{
		public readonly double x;
		public readonly double y;

		public static readonly double2 Zero = new double2(0);
		public static readonly double2 One = new double2(1);
		public static readonly double2 MinValue = new double2(double.MinValue);
		public static readonly double2 MaxValue = new double2(double.MaxValue);
		public static readonly double2 PositiveInfinity = new double2(double.PositiveInfinity);
		public static readonly double2 NegativeInfinity = new double2(double.NegativeInfinity);
		public static readonly double2 NaN = new double2(double.NaN);

		public double2(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public double2(double value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public double this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public double2 xy => new double2(x, y);
		public double2 yx => new double2(y, x);
		public double3 xy_ => new double3(x, y, default);
		public double3 x_y => new double3(x, default, y);
		public double3 _xy => new double3(default, x, y);
		public double2 x_ => new double2(x, default);
		public double2 _y => new double2(default, y);

		public double SqrMagnitude => x * x + y * y;
		public double Magnitude => Math.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public double2 Normalized
		{
			get
			{
				double magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public double2 SetX(double value) => new double2(value, y);
		public double2 SetY(double value) => new double2(x, value);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public double2 SetComponent(double value, int index) => new double2(index == 0 ? value : x, index == 1 ? value : y);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new double2({x.ToString("R", CultureInfo.InvariantCulture)}d, {y.ToString("R", CultureInfo.InvariantCulture)}d)";

		public bool IsNaN => double.IsNaN(x) || double.IsNaN(y);
		public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y);

		public static double2 operator +(in double2 a, in double2 b) => new double2(a.x + b.x, a.y + b.y);
		public static double2 operator +(in double2 a, double b) => new double2(a.x + b, a.y + b);
		public static double2 operator +(double a, in double2 b) => new double2(a + b.x, a + b.y);
		public static double2 operator -(in double2 a, in double2 b) => new double2(a.x - b.x, a.y - b.y);
		public static double2 operator -(in double2 a, double b) => new double2(a.x - b, a.y - b);
		public static double2 operator -(double a, in double2 b) => new double2(a - b.x, a - b.y);
		public static double2 operator *(in double2 a, in double2 b) => new double2(a.x * b.x, a.y * b.y);
		public static double2 operator *(in double2 a, double b) => new double2(a.x * b, a.y * b);
		public static double2 operator *(double a, in double2 b) => new double2(a * b.x, a * b.y);
		public static double2 operator /(in double2 a, in double2 b) => new double2(a.x / b.x, a.y / b.y);
		public static double2 operator /(in double2 a, double b) => new double2(a.x / b, a.y / b);
		public static double2 operator /(double a, in double2 b) => new double2(a / b.x, a / b.y);
		public static double2 operator %(in double2 a, in double2 b) => new double2(a.x % b.x, a.y % b.y);
		public static double2 operator %(in double2 a, double b) => new double2(a.x % b, a.y % b);
		public static double2 operator %(double a, in double2 b) => new double2(a % b.x, a % b.y);
		public static double2 operator -(in double2 a) => new double2(-a.x, -a.y);

		public static bool2 operator <(in double2 a, in double2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in double2 a, double b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in double2 a, in double2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in double2 a, double b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in double2 a, in double2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in double2 a, double b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in double2 a, in double2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in double2 a, double b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in double2 a, in double2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in double2 a, in double2 b) => !(a == b);

		public static explicit operator double2(in double3 v) => new double2(v.x, v.y);
		public static explicit operator double2(in double4 v) => new double2(v.x, v.y);
		public static implicit operator double2(in byte2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in sbyte2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in short2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in ushort2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in int2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in uint2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in long2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in ulong2 v) => new double2(v.x, v.y);
		public static implicit operator double2(in float2 v) => new double2(v.x, v.y);

		public bool Equals(double2 other) => this == other;

		public override bool Equals(object obj) => obj is double2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
