// Replacement for Elements.Assets' ConicalFrustum: a cone or cylinder shape of a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A cut cone along the local Y axis from -Height/2 (Radius) to Height/2 (RadiusTop), with
	/// optional flat caps.
	/// </summary>
	public class ConicalFrustum : MeshXShape
	{
		public int Sides { get; }

		public bool FlatShading { get; }

		public bool Cap { get; }

		public float Radius = 0.5f;

		public float RadiusTop = 0.5f;

		public float Height = 1f;

		public float2 UVScale = float2.One;

		public ConicalFrustum(TriangleSubmesh submesh, int sides, bool flatShading, bool cap) : base(submesh)
		{
			Sides = Math.Max(3, sides);
			FlatShading = flatShading;
			Cap = cap;
			int vertices = GridVertexCount(Sides, 1, flatShading) + (cap ? (Sides + 2) * 2 : 0);
			int triangles = GridTriangleCount(Sides, 1) + (cap ? Sides * 2 : 0);
			Allocate(vertices, triangles);
		}

		private float3 Rim(float t, float y, float radius)
		{
			float angle = t * MathF.PI * 2f;
			return new float3(MathF.Cos(angle) * radius, y, MathF.Sin(angle) * radius);
		}

		public override void Update()
		{
			float half = Height * 0.5f;
			float slope = Height == 0f ? 0f : (Radius - RadiusTop) / Height;
			WriteGrid(0, 0, Sides, 1, FlatShading, (u, v) =>
			{
				float angle = u * MathF.PI * 2f;
				float3 normal = new float3(MathF.Cos(angle), slope, MathF.Sin(angle)).Normalized;
				return (Rim(u, MathX.Lerp(-half, half, v), MathX.Lerp(Radius, RadiusTop, v)), normal);
			}, UVScale, float2.Zero);
			if (Cap)
			{
				int v = GridVertexCount(Sides, 1, FlatShading), t = GridTriangleCount(Sides, 1);
				WriteDisc(v, t, Sides, new float3(0f, -half, 0f), float3.Down, f => Rim(f, -half, Radius), UVScale);
				WriteDisc(v + Sides + 2, t + Sides, Sides, new float3(0f, half, 0f), float3.Up, f => Rim(f, half, RadiusTop), UVScale);
			}
			FixWinding();
			if (FlatShading)
			{
				RecalculateOwnNormals();
			}
		}
	}
}
