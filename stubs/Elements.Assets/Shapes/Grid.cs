// Replacement for Elements.Assets' Grid: a grid of quads shape of a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Points.x by Points.y points spread over Size in the local XY plane (facing -Z), each moved
	/// by PointDisplacement when set; normals follow the resulting surface.
	/// </summary>
	public class Grid : MeshXShape
	{
		public int2 Points { get; }

		public bool FlatShading { get; }

		public float2 Size = float2.One;

		public float2 UVScale = float2.One;

		public float2 UVOffset = float2.Zero;

		public Func<int2, float3> PointDisplacement;

		public Grid(TriangleSubmesh submesh, int2 points, bool flatShading) : base(submesh)
		{
			Points = new int2(Math.Max(2, points.x), Math.Max(2, points.y));
			FlatShading = flatShading;
			Allocate(GridVertexCount(Points.x - 1, Points.y - 1, flatShading), GridTriangleCount(Points.x - 1, Points.y - 1));
		}

		public override void Update()
		{
			int columns = Points.x - 1, rows = Points.y - 1;
			WriteGrid(0, 0, columns, rows, FlatShading, (u, v) =>
			{
				float3 position = new float3((u - 0.5f) * Size.x, (v - 0.5f) * Size.y, 0f);
				if (PointDisplacement != null)
				{
					position += PointDisplacement(new int2((int)MathF.Round(u * columns), (int)MathF.Round(v * rows)));
				}
				return (position, float3.Backward);
			}, UVScale, UVOffset);
			RecalculateOwnNormals();
		}
	}
}
