// Replacement for Elements.Core: BoundingBox, an axis-aligned box grown around points.
using System;

namespace Elements.Core
{
	/// <summary>
	/// An axis-aligned box from min to max. Empty holds nothing (min above max) and grows to the
	/// first point encapsulated.
	/// Corners are numbered by bits (1: max x, 2: max y, 4: max z); faces as -x, +x, -y, +y, -z, +z;
	/// edges 0..3 run along x, 4..7 along y and 8..11 along z, the two low bits choosing min or max
	/// on the other two axes in order.
	/// </summary>
	public partial struct BoundingBox : IEquatable<BoundingBox>
	{
		public float3 min;
		public float3 max;

		/// <summary>A box holding nothing, ready to encapsulate points.</summary>
		public static BoundingBox Empty() => new BoundingBox(float3.PositiveInfinity, float3.NegativeInfinity);

		public BoundingBox(in float3 min, in float3 max)
		{
			this.min = min;
			this.max = max;
		}

		/// <summary>A box holding only the point.</summary>
		public BoundingBox(in float3 point)
			: this(point, point)
		{
		}

		public static BoundingBox CenterSize(in float3 center, in float3 size) => new BoundingBox(center - size * 0.5f, center + size * 0.5f);

		public static BoundingBox CenterRadius(in float3 center, float radius) => new BoundingBox(center - radius, center + radius);

		/// <summary>Whether the box holds anything (min is not above max).</summary>
		public bool IsValid => min.x <= max.x && min.y <= max.y && min.z <= max.z;

		public bool IsEmpty => !IsValid;

		public float3 Center => (min + max) * 0.5f;

		public float3 Size => max - min;

		public float3 Extents => (max - min) * 0.5f;

		public void Encapsulate(in float3 point)
		{
			min = MathX.Min(min, point);
			max = MathX.Max(max, point);
		}

		public void Encapsulate(in BoundingBox box)
		{
			if (!box.IsValid)
			{
				return;
			}
			min = MathX.Min(min, box.min);
			max = MathX.Max(max, box.max);
		}

		public bool Contains(in float3 point) => point.x >= min.x && point.y >= min.y && point.z >= min.z && point.x <= max.x && point.y <= max.y && point.z <= max.z;

		public bool Intersects(in BoundingBox other) => min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y && min.z <= other.max.z && other.min.z <= max.z;

		/// <summary>The box around the eight corners after transforming them by the matrix.</summary>
		public BoundingBox Transform(in float4x4 matrix)
		{
			if (!IsValid)
			{
				return this;
			}
			BoundingBox result = Empty();
			for (int i = 0; i < 8; i++)
			{
				result.Encapsulate(matrix.TransformPoint3x4(GetVertexPoint(i)));
			}
			return result;
		}

		public float3 GetVertexPoint(int index) => new float3((index & 1) != 0 ? max.x : min.x, (index & 2) != 0 ? max.y : min.y, (index & 4) != 0 ? max.z : min.z);

		public float3 GetFacePoint(int index)
		{
			float3 center = Center;
			float value = (index & 1) != 0 ? max[index >> 1] : min[index >> 1];
			return (index >> 1) switch
			{
				0 => new float3(value, center.y, center.z),
				1 => new float3(center.x, value, center.z),
				_ => new float3(center.x, center.y, value)
			};
		}

		public float3 GetEdgePoint(int index)
		{
			int axis = index / 4;
			int first = (axis + 1) % 3;
			int second = (axis + 2) % 3;
			float[] point = { 0f, 0f, 0f };
			point[axis] = Center[axis];
			point[first] = (index & 1) != 0 ? max[first] : min[first];
			point[second] = (index & 2) != 0 ? max[second] : min[second];
			return new float3(point[0], point[1], point[2]);
		}

		public static int GetOppositeVertexIndex(int index) => 7 - index;

		public static int GetOppositeFaceIndex(int index) => index ^ 1;

		public static int GetOppositeEdgeIndex(int index) => (index & ~3) | ((index & 3) ^ 3);

		/// <summary>The axes a face moves along: only its own.</summary>
		public static bool3 GetFaceMask(int index) => new bool3(index >> 1 == 0, index >> 1 == 1, index >> 1 == 2);

		/// <summary>The axes an edge moves along: the two it does not run along.</summary>
		public static bool3 GetEdgeMask(int index) => new bool3(index / 4 != 0, index / 4 != 1, index / 4 != 2);

		public static bool operator ==(in BoundingBox a, in BoundingBox b) => a.min == b.min && a.max == b.max;
		public static bool operator !=(in BoundingBox a, in BoundingBox b) => !(a == b);

		public bool Equals(BoundingBox other) => this == other;

		public override bool Equals(object obj) => obj is BoundingBox other && this == other;

		public override int GetHashCode() => HashCode.Combine(min, max);

		public override string ToString() => $"[Min={min}; Max={max}]";
	}
}
