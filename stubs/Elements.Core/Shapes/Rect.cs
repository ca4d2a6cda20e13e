// Replacement for Elements.Core: Rect, an axis-aligned rectangle of float values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// An axis-aligned rectangle: its lower corner (x, y) and its width and height.
	/// </summary>
	public partial struct Rect : IEquatable<Rect>
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Rect(in float2 position, in float2 size)
			: this(position.x, position.y, size.x, size.y)
		{
		}

		public float2 position => new float2(x, y);

		public float2 size => new float2(width, height);

		public float2 Center => new float2(x + width * 0.5f, y + height * 0.5f);

		public float2 ExtentMin => new float2(x, y);

		public float2 ExtentMax => new float2(x + width, y + height);

		/// <summary>The lower and upper corners in one: (xMin, yMin, xMax, yMax).</summary>
		public float4 MinMaxExtents => new float4(x, y, x + width, y + height);

		/// <summary>The point at the normalized position within the rectangle (0,0 is the lower corner, 1,1 the upper).</summary>
		public float2 GetPoint(in float2 normalized) => position + size * normalized;

		/// <summary>Where the point lies within the rectangle, 0..1 inside it.</summary>
		public float2 GetNormalizedPoint(in float2 point) => (point - position) / size;

		public bool IsPointInside(in float2 point) => point.x >= x && point.y >= y && point.x <= x + width && point.y <= y + height;

		/// <summary>How far the point is from the rectangle; 0 inside it.</summary>
		public float Distance(ref float2 point) => MathX.Distance(point, MathX.Clamp(point, ExtentMin, ExtentMax));

		public bool Intersects(in Rect other) => x < other.x + other.width && other.x < x + width && y < other.y + other.height && other.y < y + height;

		public Rect Translate(in float2 offset) => new Rect(x + offset.x, y + offset.y, width, height);

		/// <summary>The smallest rectangle that holds both.</summary>
		public Rect Encapsulate(in Rect other)
		{
			float2 min = MathX.Min(ExtentMin, other.ExtentMin);
			float2 max = MathX.Max(ExtentMax, other.ExtentMax);
			return new Rect(min, max - min);
		}

		/// <summary>The smallest rectangle on whole numbers that holds this one.</summary>
		public IntRect RoundToIntConservative()
		{
			int2 min = MathX.FloorToInt(ExtentMin);
			int2 max = MathX.CeilToInt(ExtentMax);
			return new IntRect(min, max - min);
		}

		public static Rect Lerp(in Rect a, in Rect b, float t) => new Rect(MathX.Lerp(a.position, b.position, t), MathX.Lerp(a.size, b.size, t));

		public static bool operator ==(in Rect a, in Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(in Rect a, in Rect b) => !(a == b);

		public bool Equals(Rect other) => this == other;

		public override bool Equals(object obj) => obj is Rect other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, width, height);

		public override string ToString() => $"[X={x}; Y={y}; W={width}; H={height}]";
	}
}
