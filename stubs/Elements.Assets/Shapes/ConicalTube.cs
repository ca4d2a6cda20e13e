// Replacement for Elements.Assets' ConicalTube: a hollow cut cone shape of a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A hollow cut cone along the local Y axis from -Height/2 to Height/2: outer and inner walls
	/// and the flat rings closing them at both ends.
	/// </summary>
	public class ConicalTube : MeshXShape
	{
		public int Segments { get; }

		public float Height = 1f;

		public float LowerOuterRadius = 0.5f;

		public float LowerInnerRadius = 0.25f;

		public float UpperOuterRadius = 0.5f;

		public float UpperInnerRadius = 0.25f;

		public float2 UVScale = float2.One;

		public ConicalTube(TriangleSubmesh submesh, int segments) : base(submesh)
		{
			Segments = Math.Max(3, segments);
			Allocate(GridVertexCount(Segments, 1, false) * 4, GridTriangleCount(Segments, 1) * 4);
		}

		public override void Update()
		{
			float half = Height * 0.5f;
			int v = GridVertexCount(Segments, 1, false), t = GridTriangleCount(Segments, 1);
			(float3, float3) Wall(float u, float lower, float upper, float y, float side)
			{
				float angle = u * MathF.PI * 2f;
				float slope = Height == 0f ? 0f : (lower - upper) / Height;
				float3 normal = new float3(MathF.Cos(angle), slope, MathF.Sin(angle)).Normalized * side;
				float radius = MathX.Lerp(lower, upper, (y + half) / MathF.Max(Height, 1e-6f));
				return (new float3(MathF.Cos(angle) * radius, y, MathF.Sin(angle) * radius), normal);
			}
			WriteGrid(0, 0, Segments, 1, false, (u, h) => Wall(u, LowerOuterRadius, UpperOuterRadius, MathX.Lerp(-half, half, h), 1f), UVScale, float2.Zero);
			WriteGrid(v, t, Segments, 1, false, (u, h) => Wall(u, LowerInnerRadius, UpperInnerRadius, MathX.Lerp(-half, half, h), -1f), UVScale, float2.Zero);
			(float3, float3) Cap(float u, float r, float inner, float outer, float y, float3 normal)
			{
				float angle = u * MathF.PI * 2f;
				float radius = MathX.Lerp(inner, outer, r);
				return (new float3(MathF.Cos(angle) * radius, y, MathF.Sin(angle) * radius), normal);
			}
			WriteGrid(v * 2, t * 2, Segments, 1, false, (u, r) => Cap(u, r, LowerInnerRadius, LowerOuterRadius, -half, float3.Down), UVScale, float2.Zero);
			WriteGrid(v * 3, t * 3, Segments, 1, false, (u, r) => Cap(u, r, UpperInnerRadius, UpperOuterRadius, half, float3.Up), UVScale, float2.Zero);
			FixWinding();
		}
	}
}
