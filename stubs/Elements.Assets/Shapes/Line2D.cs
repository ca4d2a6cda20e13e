// Replacement for Elements.Assets' Line2D: a polyline of points in the XY plane drawn as a strip of quads of a width.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A line through <see cref="Points"/> (in the XY plane, facing -Z): two vertices per point,
	/// offset to both sides by half the width, and two triangles per segment. U runs along the
	/// line (0..1 over its length, times UVScale.x), V across it (0..UVScale.y).
	/// </summary>
	public class Line2D : MeshXShape
	{
		public readonly float2[] Points;

		public float Width = 0.01f;

		public colorX? Color;

		public float2 UVScale = float2.One;

		public int PointCount => Points.Length;

		/// <summary>The first vertex of the line; -1 once its geometry was cleared from the mesh (see GenerateGeometry).</summary>
		public int VertexStartIndex
		{
			get => vertexCount == 0 ? -1 : vertexStart;
			set
			{
				if (value < 0)
				{
					ForgetGeometry();
				}
				else
				{
					vertexStart = value;
				}
			}
		}

		/// <summary>The first triangle of the line; -1 once its geometry was cleared from the mesh.</summary>
		public int TriangleStartIndex
		{
			get => triangleCount == 0 ? -1 : triangleStart;
			set
			{
				if (value < 0)
				{
					ForgetGeometry();
				}
				else
				{
					triangleStart = value;
				}
			}
		}

		public Line2D(TriangleSubmesh submesh, int points) : base(submesh)
		{
			if (points < 2)
			{
				throw new ArgumentOutOfRangeException(nameof(points), "A line needs at least two points");
			}
			Points = new float2[points];
			GenerateGeometry(submesh, points);
		}

		/// <summary>Drops the record of vertices and triangles the mesh no longer has, without removing anything.</summary>
		private void ForgetGeometry()
		{
			vertexCount = 0;
			triangleCount = 0;
		}

		/// <summary>Takes vertices and triangles for the points and links the segments.</summary>
		public void GenerateGeometry(TriangleSubmesh submesh, int points)
		{
			if (submesh != Submesh)
			{
				throw new ArgumentException("The line belongs to another submesh");
			}
			if (points != Points.Length)
			{
				throw new ArgumentException($"The line has {Points.Length} points, not {points}");
			}
			Allocate(points * 2, (points - 1) * 2);
			for (int i = 0; i < points - 1; i++)
			{
				int a = i * 2;
				SetTriangle(i * 2, a, a + 1, a + 3);
				SetTriangle(i * 2 + 1, a, a + 3, a + 2);
			}
		}

		public override void Update()
		{
			int count = Points.Length;
			float total = 0f;
			for (int i = 1; i < count; i++)
			{
				total += (Points[i] - Points[i - 1]).Magnitude;
			}
			float length = 0f;
			for (int i = 0; i < count; i++)
			{
				float2 previous = Points[Math.Max(0, i - 1)];
				float2 next = Points[Math.Min(count - 1, i + 1)];
				float2 direction = (next - previous).Normalized;
				float2 side = new float2(-direction.y, direction.x) * (Width * 0.5f);
				if (i > 0)
				{
					length += (Points[i] - Points[i - 1]).Magnitude;
				}
				float u = (total > 0f ? length / total : 0f) * UVScale.x;
				SetVertex(i * 2, new float3(Points[i].x - side.x, Points[i].y - side.y, 0f), float3.Backward, new float2(u, 0f));
				SetVertex(i * 2 + 1, new float3(Points[i].x + side.x, Points[i].y + side.y, 0f), float3.Backward, new float2(u, UVScale.y));
			}
			ApplyColor(Color, vertexStart, count * 2);
			FixWinding();
		}
	}
}
