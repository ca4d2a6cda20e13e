// Replacement for Elements.Assets' Ring: a flat ring (annulus) shape of a MeshX.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A ring in the local XY plane facing -Z: an inner and an outer circle of Segments + 1
	/// vertices each, over Arc radians.
	/// </summary>
	public class Ring : MeshXShape
	{
		public int Segments { get; }

		public float InnerRadius = 0.5f;

		public float OuterRadius = 1f;

		public float Arc = MathF.PI * 2f;

		public float3 Position;

		public floatQ Rotation = floatQ.Identity;

		public float2 UVScale = float2.One;

		public Ring(TriangleSubmesh submesh, int segments) : base(submesh)
		{
			Segments = Math.Max(1, segments);
			Allocate(GridVertexCount(Segments, 1, false), GridTriangleCount(Segments, 1));
		}

		public Vertex InnerRingVertex(int index) => GetVertex(index);

		public Vertex OuterRingVertex(int index) => GetVertex(Segments + 1 + index);

		public new IEnumerable<Vertex> AllVertices
		{
			get
			{
				for (int i = 0; i < vertexCount; i++)
				{
					yield return GetVertex(i);
				}
			}
		}

		public override void Update()
		{
			float3 normal = Rotation * float3.Backward;
			WriteGrid(0, 0, Segments, 1, false, (u, v) =>
			{
				float angle = u * Arc;
				float radius = v == 0f ? InnerRadius : OuterRadius;
				return (Position + Rotation * new float3(MathF.Cos(angle) * radius, MathF.Sin(angle) * radius, 0f), normal);
			}, UVScale, float2.Zero);
			FixWinding();
		}
	}
}
