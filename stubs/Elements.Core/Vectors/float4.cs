// Replacement for Elements.Core: float4, a vector of four float values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four float components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct float4 : IEquatable<float4>
	{
		/// <summary>
		/// Holds four immutable floats and returns every result as a new value. Constructors
		/// assemble one from a float2 and a float3, from two float2 halves, or from loose
		/// components, where missing z and w default to zero. Arithmetic operators work per
		/// component, comparisons give a bool4 mask, and == folds all four components into one bool
		/// that Equals also uses. Swizzles read only x, y and z, so w never reaches a smaller
		/// vector. float2 and float3 widen implicitly with zeros, and double4 narrows only
		/// explicitly. Normalized divides by the four-component Magnitude and gives Zero when that
		/// length is not above zero, so (1, 1, 1, 1) becomes (0.5, 0.5, 0.5, 0.5).
		/// </summary>
		public readonly float x;
		public readonly float y;
		public readonly float z;
		public readonly float w;

		public static readonly float4 Zero = new float4(0);
		public static readonly float4 One = new float4(1);
		public static readonly float4 MinValue = new float4(float.MinValue);
		public static readonly float4 MaxValue = new float4(float.MaxValue);
		public static readonly float4 PositiveInfinity = new float4(float.PositiveInfinity);
		public static readonly float4 NegativeInfinity = new float4(float.NegativeInfinity);
		public static readonly float4 NaN = new float4(float.NaN);

		public float4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public float4(float value)
			: this(value, value, value, value)
		{
		}

		public float4(in float2 xy, float z = default, float w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public float4(in float3 xyz, float w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public float4(in float2 xy, in float2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public float2 xy => new float2(x, y);
		public float2 yx => new float2(y, x);
		public float2 xz => new float2(x, z);
		public float3 xyz => new float3(x, y, z);
		public float3 xzy => new float3(x, z, y);
		public float3 yxz => new float3(y, x, z);
		public float3 zyx => new float3(z, y, x);
		public float3 zxy => new float3(z, x, y);
		public float3 x_z => new float3(x, default, z);
		public float3 xy_ => new float3(x, y, default);
		public float3 x_y => new float3(x, default, y);
		public float3 _xy => new float3(default, x, y);
		public float2 x_ => new float2(x, default);
		public float2 _y => new float2(default, y);

		public float SqrMagnitude => x * x + y * y + z * z + w * w;
		public float Magnitude => MathF.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public float4 Normalized
		{
			get
			{
				float magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public float4 SetX(float value) => new float4(value, y, z, w);
		public float4 SetY(float value) => new float4(x, value, z, w);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public float4 SetComponent(float value, int index) => new float4(index == 0 ? value : x, index == 1 ? value : y, index == 2 ? value : z, index == 3 ? value : w);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new float4({x.ToString("R", CultureInfo.InvariantCulture)}f, {y.ToString("R", CultureInfo.InvariantCulture)}f, {z.ToString("R", CultureInfo.InvariantCulture)}f, {w.ToString("R", CultureInfo.InvariantCulture)}f)";

		public bool IsNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z) || float.IsNaN(w);
		public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y) || float.IsInfinity(z) || float.IsInfinity(w);

		public static float4 operator +(in float4 a, in float4 b) => new float4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static float4 operator +(in float4 a, float b) => new float4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static float4 operator +(float a, in float4 b) => new float4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static float4 operator -(in float4 a, in float4 b) => new float4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static float4 operator -(in float4 a, float b) => new float4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static float4 operator -(float a, in float4 b) => new float4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static float4 operator *(in float4 a, in float4 b) => new float4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static float4 operator *(in float4 a, float b) => new float4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static float4 operator *(float a, in float4 b) => new float4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static float4 operator /(in float4 a, in float4 b) => new float4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static float4 operator /(in float4 a, float b) => new float4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static float4 operator /(float a, in float4 b) => new float4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static float4 operator %(in float4 a, in float4 b) => new float4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static float4 operator %(in float4 a, float b) => new float4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static float4 operator %(float a, in float4 b) => new float4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static float4 operator -(in float4 a) => new float4(-a.x, -a.y, -a.z, -a.w);

		public static bool4 operator <(in float4 a, in float4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in float4 a, float b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in float4 a, in float4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in float4 a, float b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in float4 a, in float4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in float4 a, float b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in float4 a, in float4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in float4 a, float b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in float4 a, in float4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in float4 a, in float4 b) => !(a == b);

		public static implicit operator float4(in float2 v) => new float4(v.x, v.y, default, default);
		public static implicit operator float4(in float3 v) => new float4(v.x, v.y, v.z, default);
		public static implicit operator float4(in byte4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in sbyte4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in short4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in ushort4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in int4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in uint4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in long4 v) => new float4(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in ulong4 v) => new float4(v.x, v.y, v.z, v.w);
		public static explicit operator float4(in double4 v) => new float4((float)v.x, (float)v.y, (float)v.z, (float)v.w);

		public bool Equals(float4 other) => this == other;

		public override bool Equals(object obj) => obj is float4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
