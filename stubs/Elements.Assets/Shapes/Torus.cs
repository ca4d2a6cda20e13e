// Replacement for Elements.Assets' Torus: a torus shape of a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A torus around the local Y axis.
	/// </summary>
	public class Torus : MeshXShape
	{
		public int MinorSegments { get; }

		public int MajorSegments { get; }

		public float MinorRadius = 0.25f;

		public float MajorRadius = 1f;

		public float2 UVScale = float2.One;

		public Torus(TriangleSubmesh submesh, int minorSegments, int majorSegments) : base(submesh)
		{
			MinorSegments = Math.Max(3, minorSegments);
			MajorSegments = Math.Max(3, majorSegments);
			Allocate(GridVertexCount(MajorSegments, MinorSegments, false), GridTriangleCount(MajorSegments, MinorSegments));
		}

		public override void Update()
		{
			WriteGrid(0, 0, MajorSegments, MinorSegments, false, (u, v) =>
			{
				float major = u * MathF.PI * 2f, minor = v * MathF.PI * 2f;
				float3 radial = new float3(MathF.Cos(major), 0f, MathF.Sin(major));
				float3 normal = radial * MathF.Cos(minor) + float3.Up * MathF.Sin(minor);
				return (radial * MajorRadius + normal * MinorRadius, normal);
			}, UVScale, float2.Zero);
			FixWinding();
		}
	}
}
