// Replacement for Elements.Assets' SegmentedBuilder: the base of shapes swept along a path of segments.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Sweeps a cross-section of Points points through a list of segments. Each segment places the
	/// cross-section (position, rotation, size); consecutive segments are joined by quads.
	/// </summary>
	public abstract class SegmentedBuilder : MeshXShape
	{
		public enum Topology
		{
			Flat,
			Polyline,
			Curve
		}

		public enum Shading
		{
			Flat,
			Smooth,
			Normal
		}

		/// <summary>
		/// None and Open leave the ends open; Closed, Cap and Both close them with flat caps; Round
		/// and Stroke close them with a point half a cross-section size beyond the end.
		/// </summary>
		public enum Ends
		{
			None,
			Open,
			Closed,
			Cap,
			Both,
			Round,
			Stroke
		}

		public int Points { get; }

		public Ends EndsType { get; }

		public Shading ShadingType { get; }

		public bool DualSided { get; }

		/// <summary>
		/// With it, each segment's rotation is worked out from its neighbours and Up.
		/// </summary>
		public bool AutoOrientSegments;

		/// <summary>
		/// With it, V follows the length along the path; without, the segment's index.
		/// </summary>
		public bool AutoGenerateUV;

		public bool SwapUV;

		public float2 UVScale = float2.One;

		public float2 UVOffset = float2.Zero;

		public float3 Up = float3.Up;

		protected abstract bool ClosedProfile { get; }

		protected abstract int SegmentCountInternal { get; }

		protected abstract Segment GetSegment(int index);

		public int SegmentCount => SegmentCountInternal;

		protected SegmentedBuilder(TriangleSubmesh submesh, int points, Ends ends, Shading shading, bool dualSided) : base(submesh)
		{
			Points = Math.Max(2, points);
			EndsType = ends;
			ShadingType = shading;
			DualSided = dualSided;
		}

		protected bool HasFlatCaps => EndsType is Ends.Closed or Ends.Cap or Ends.Both;

		protected bool HasPointCaps => EndsType is Ends.Round or Ends.Stroke;

		/// <summary>
		/// The cross-section point of a segment at profile fraction t (0..1), in the segment's
		/// space before rotation and scaling.
		/// </summary>
		protected abstract float3 ProfilePoint(float t);

		private floatQ Orient(int i, int count)
		{
			float3 prev = GetSegment(Math.Max(0, i - 1)).Position;
			float3 next = GetSegment(Math.Min(count - 1, i + 1)).Position;
			float3 direction = next - prev;
			if (direction.SqrMagnitude < 1e-12f)
			{
				return GetSegment(i).Rotation;
			}
			float3 up = MathF.Abs(MathX.Dot(direction.Normalized, Up.Normalized)) > 0.999f ? float3.Right : Up;
			return floatQ.LookRotation(direction.Normalized, up);
		}

		public override void Update()
		{
			int count = SegmentCount;
			if (count < 2)
			{
				Allocate(0, 0);
				return;
			}
			bool flat = ShadingType == Shading.Flat;
			int columns = ClosedProfile ? Points : Points - 1;
			int rows = count - 1;
			int sides = DualSided ? 2 : 1;
			int gridVertices = GridVertexCount(columns, rows, flat);
			int gridTriangles = GridTriangleCount(columns, rows);
			bool caps = ClosedProfile && (HasFlatCaps || HasPointCaps);
			int capVertices = caps ? (columns + 2) * 2 : 0;
			int capTriangles = caps ? columns * 2 : 0;
			Allocate(gridVertices * sides + capVertices, gridTriangles * sides + capTriangles);

			floatQ[] rotations = new floatQ[count];
			float[] distances = new float[count];
			for (int i = 0; i < count; i++)
			{
				Segment segment = GetSegment(i);
				if (AutoOrientSegments)
				{
					segment.Rotation = Orient(i, count);
				}
				rotations[i] = segment.Rotation;
				distances[i] = i == 0 ? 0f : distances[i - 1] + (segment.Position - GetSegment(i - 1).Position).Magnitude;
			}
			float3 Point(int row, float u)
			{
				Segment segment = GetSegment(row);
				return segment.Position + rotations[row] * (ProfilePoint(u) * segment.Size);
			}
			for (int side = 0; side < sides; side++)
			{
				float flip = side == 0 ? 1f : -1f;
				WriteGrid(gridVertices * side, gridTriangles * side, columns, rows, flat, (u, v) =>
				{
					int row = (int)MathF.Round(v * rows);
					float3 position = Point(row, u);
					float3 outward = ClosedProfile ? (position - GetSegment(row).Position).Normalized : rotations[row] * float3.Up;
					return (position, outward * flip);
				}, float2.One, float2.Zero);
			}
			if (caps)
			{
				int v = gridVertices * sides, t = gridTriangles * sides;
				for (int end = 0; end < 2; end++)
				{
					int row = end == 0 ? 0 : count - 1;
					Segment segment = GetSegment(row);
					float3 forward = rotations[row] * float3.Forward * (end == 0 ? -1f : 1f);
					float3 center = HasPointCaps ? segment.Position + forward * segment.Size * 0.5f : segment.Position;
					WriteDisc(v + end * (columns + 2), t + end * columns, columns, center, forward, f => Point(row, f), float2.One);
				}
			}
			WriteUVs(count, columns, rows, flat, gridVertices, sides, distances);
			ApplySegmentColors(count, columns, rows, flat, gridVertices, sides);
			FixWinding();
			if (flat)
			{
				RecalculateOwnNormals();
			}
		}

		private int RowOf(int index, int columns, bool flat)
		{
			if (!flat)
			{
				return index / (columns + 1);
			}
			int corner = index % 4;
			return index / 4 / columns + (corner == 1 || corner == 2 ? 1 : 0);
		}

		private void WriteUVs(int count, int columns, int rows, bool flat, int gridVertices, int sides, float[] distances)
		{
			float2[] uvs = Mesh.GetRawUVs(0);
			for (int side = 0; side < sides; side++)
			{
				for (int i = 0; i < gridVertices; i++)
				{
					int index = vertexStart + gridVertices * side + i;
					float u = uvs[index].x;
					int row = RowOf(i, columns, flat);
					float v = AutoGenerateUV ? distances[row] : (float)row / rows;
					float2 uv = SwapUV ? new float2(v, u) : new float2(u, v);
					uvs[index] = uv * UVScale + UVOffset;
				}
			}
		}

		private void ApplySegmentColors(int count, int columns, int rows, bool flat, int gridVertices, int sides)
		{
			for (int side = 0; side < sides; side++)
			{
				for (int i = 0; i < gridVertices; i++)
				{
					Segment segment = GetSegment(RowOf(i, columns, flat));
					ApplyColor(segment.Color, vertexStart + gridVertices * side + i, 1);
				}
			}
		}
	}

	/// <summary>
	/// A segmented builder holding segments of one type.
	/// </summary>
	public abstract class SegmentedBuilder<S> : SegmentedBuilder where S : Segment, new()
	{
		private readonly List<S> _segments = new List<S>();

		protected SegmentedBuilder(TriangleSubmesh submesh, int points, Ends ends, Shading shading, bool dualSided) : base(submesh, points, ends, shading, dualSided)
		{
		}

		protected override int SegmentCountInternal => _segments.Count;

		protected override Segment GetSegment(int index) => _segments[index];

		public S this[int index] => _segments[index];

		/// <summary>
		/// Adds a segment at the end of the path, at the given position or where the last one is.
		/// </summary>
		public S AddSegment(float3? position = null)
		{
			S segment = new S();
			if (_segments.Count > 0)
			{
				S last = _segments[_segments.Count - 1];
				segment.Rotation = last.Rotation;
				segment.Position = last.Position;
				CopySize(last, segment);
			}
			if (position.HasValue)
			{
				segment.Position = position.Value;
			}
			_segments.Add(segment);
			return segment;
		}

		protected abstract void CopySize(S from, S to);

		public void RemoveLastSegment()
		{
			if (_segments.Count > 0)
			{
				_segments.RemoveAt(_segments.Count - 1);
			}
		}
	}
}
