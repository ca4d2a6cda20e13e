// Replacement for Elements.Core: BoundingBox2D, an axis-aligned 2D box from min to max.
using System;

namespace Elements.Core
{
	/// <summary>
	/// An axis-aligned 2D box from min to max.
	/// </summary>
	public partial struct BoundingBox2D : IEquatable<BoundingBox2D>
	{
		public float2 min;
		public float2 max;

		public BoundingBox2D(in float2 min, in float2 max)
		{
			this.min = min;
			this.max = max;
		}

		public float2 Min => min;

		public float2 Max => max;

		public float2 Center => (min + max) * 0.5f;

		public float2 Size => max - min;

		public static bool operator ==(in BoundingBox2D a, in BoundingBox2D b) => a.min == b.min && a.max == b.max;
		public static bool operator !=(in BoundingBox2D a, in BoundingBox2D b) => !(a == b);

		public bool Equals(BoundingBox2D other) => this == other;

		public override bool Equals(object obj) => obj is BoundingBox2D other && this == other;

		public override int GetHashCode() => HashCode.Combine(min, max);

		public override string ToString() => $"[Min={min}; Max={max}]";
	}
}
