// Replacement for Elements.Assets' UVSphereCapsule: a capsule (or sphere) shape of a MeshX made of latitude rings.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A capsule along the local Y axis, Height tall in all (a sphere when Height is at most twice
	/// the Radius): two hemispheres of Rings latitude rows each, joined by a cylinder row, with
	/// Segments columns around.
	/// </summary>
	public class UVSphereCapsule : MeshXShape
	{
		public enum Shading
		{
			Smooth,
			Flat
		}

		public int Rings { get; }

		public int Segments { get; }

		public Shading ShadingType { get; }

		/// <summary>
		/// Whether the cylinder row between the hemispheres is built (else they touch at the equator).
		/// </summary>
		public bool HasCylinder { get; }

		public float Radius = 0.5f;

		public float Height = 1f;

		public float2 UVScale = float2.One;

		private int Rows => Rings * 2 + (HasCylinder ? 1 : 0);

		public UVSphereCapsule(TriangleSubmesh submesh, int rings, int segments, Shading shading, bool cylinder) : base(submesh)
		{
			Rings = Math.Max(1, rings);
			Segments = Math.Max(3, segments);
			ShadingType = shading;
			HasCylinder = cylinder;
			Allocate(GridVertexCount(Segments, Rows, shading == Shading.Flat), GridTriangleCount(Segments, Rows));
		}

		public override void Update()
		{
			float offset = MathF.Max(0f, Height * 0.5f - Radius);
			int rows = Rows;
			WriteGrid(0, 0, Segments, rows, ShadingType == Shading.Flat, (u, v) =>
			{
				int row = (int)MathF.Round(v * rows);
				float latitude;
				float y;
				if (row <= Rings)
				{
					latitude = -MathF.PI * 0.5f + MathF.PI * 0.5f * row / Rings;
					y = -offset;
				}
				else
				{
					int upper = row - (HasCylinder ? 1 : 0);
					latitude = -MathF.PI * 0.5f + MathF.PI * 0.5f * upper / Rings;
					y = offset;
				}
				float angle = u * MathF.PI * 2f;
				float3 normal = new float3(MathF.Cos(angle) * MathF.Cos(latitude), MathF.Sin(latitude), MathF.Sin(angle) * MathF.Cos(latitude));
				return (normal * Radius + new float3(0f, y, 0f), normal);
			}, UVScale, float2.Zero);
			FixWinding();
			if (ShadingType == Shading.Flat)
			{
				RecalculateOwnNormals();
			}
		}
	}
}
