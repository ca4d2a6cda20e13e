// Replacement for Elements.Core: float2, a vector of two float values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two float components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct float2 : IEquatable<float2>
	{
		/// <summary>
		/// Holds two immutable floats and returns every result as a new value. Arithmetic operators
		/// work per component, and so do comparisons, which give a bool2 mask, while == and != fold
		/// both components into one bool, so a value holding NaN never equals itself. Swizzles
		/// reorder components or pad them with zero into float2 or float3. Integer vectors convert
		/// implicitly, while float3, float4 and double2 convert only explicitly. Normalized divides
		/// by Magnitude, the square root of SqrMagnitude, and gives Zero when that length is not
		/// above zero (including NaN), so (3, 4) becomes (0.6, 0.8).
		/// </summary>
		public readonly float x;
		public readonly float y;

		public static readonly float2 Zero = new float2(0);
		public static readonly float2 One = new float2(1);
		public static readonly float2 MinValue = new float2(float.MinValue);
		public static readonly float2 MaxValue = new float2(float.MaxValue);
		public static readonly float2 PositiveInfinity = new float2(float.PositiveInfinity);
		public static readonly float2 NegativeInfinity = new float2(float.NegativeInfinity);
		public static readonly float2 NaN = new float2(float.NaN);

		public float2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public float2(float value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public float this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public float2 xy => new float2(x, y);
		public float2 yx => new float2(y, x);
		public float3 xy_ => new float3(x, y, default);
		public float3 x_y => new float3(x, default, y);
		public float3 _xy => new float3(default, x, y);
		public float2 x_ => new float2(x, default);
		public float2 _y => new float2(default, y);

		public float SqrMagnitude => x * x + y * y;
		public float Magnitude => MathF.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public float2 Normalized
		{
			get
			{
				float magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public float2 SetX(float value) => new float2(value, y);
		public float2 SetY(float value) => new float2(x, value);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public float2 SetComponent(float value, int index) => new float2(index == 0 ? value : x, index == 1 ? value : y);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new float2({x.ToString("R", CultureInfo.InvariantCulture)}f, {y.ToString("R", CultureInfo.InvariantCulture)}f)";

		public bool IsNaN => float.IsNaN(x) || float.IsNaN(y);
		public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y);

		public static float2 operator +(in float2 a, in float2 b) => new float2(a.x + b.x, a.y + b.y);
		public static float2 operator +(in float2 a, float b) => new float2(a.x + b, a.y + b);
		public static float2 operator +(float a, in float2 b) => new float2(a + b.x, a + b.y);
		public static float2 operator -(in float2 a, in float2 b) => new float2(a.x - b.x, a.y - b.y);
		public static float2 operator -(in float2 a, float b) => new float2(a.x - b, a.y - b);
		public static float2 operator -(float a, in float2 b) => new float2(a - b.x, a - b.y);
		public static float2 operator *(in float2 a, in float2 b) => new float2(a.x * b.x, a.y * b.y);
		public static float2 operator *(in float2 a, float b) => new float2(a.x * b, a.y * b);
		public static float2 operator *(float a, in float2 b) => new float2(a * b.x, a * b.y);
		public static float2 operator /(in float2 a, in float2 b) => new float2(a.x / b.x, a.y / b.y);
		public static float2 operator /(in float2 a, float b) => new float2(a.x / b, a.y / b);
		public static float2 operator /(float a, in float2 b) => new float2(a / b.x, a / b.y);
		public static float2 operator %(in float2 a, in float2 b) => new float2(a.x % b.x, a.y % b.y);
		public static float2 operator %(in float2 a, float b) => new float2(a.x % b, a.y % b);
		public static float2 operator %(float a, in float2 b) => new float2(a % b.x, a % b.y);
		public static float2 operator -(in float2 a) => new float2(-a.x, -a.y);

		public static bool2 operator <(in float2 a, in float2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in float2 a, float b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in float2 a, in float2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in float2 a, float b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in float2 a, in float2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in float2 a, float b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in float2 a, in float2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in float2 a, float b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in float2 a, in float2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in float2 a, in float2 b) => !(a == b);

		public static explicit operator float2(in float3 v) => new float2(v.x, v.y);
		public static explicit operator float2(in float4 v) => new float2(v.x, v.y);
		public static implicit operator float2(in byte2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in sbyte2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in short2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in ushort2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in int2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in uint2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in long2 v) => new float2(v.x, v.y);
		public static implicit operator float2(in ulong2 v) => new float2(v.x, v.y);
		public static explicit operator float2(in double2 v) => new float2((float)v.x, (float)v.y);

		public bool Equals(float2 other) => this == other;

		public override bool Equals(object obj) => obj is float2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
