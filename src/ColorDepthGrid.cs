using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public partial class ColorDepthGrid : ColorDepthBase
{
	private Grid _grid;

	/// <summary>
	/// One grid point per depth pixel, moved to where the pixel lies and colored by it; the grid
	/// is made anew when the depth texture's size changes.
	/// </summary>
	protected override void UpdateMesh(MeshX meshx, Bitmap2D depthData, Bitmap2D colorData, ref bool geometryChanged)
	{
		if (_grid == null || _grid.Points != depthData.Size)
		{
			_grid?.Remove();
			_grid = new Grid(meshx, depthData.Size, flatShading: false);
			// No size: the displacement alone places each point.
			_grid.Size = float2.Zero;
			geometryChanged = true;
		}
		float3[] points = new float3[depthData.Size.x * depthData.Size.y];
		meshx.HasColors = true;
		int start = _grid.VertexStart;
		ForEachPoint(depthData, colorData, (index, position, c) =>
		{
			points[index] = position;
			if (start + index < meshx.VertexCount)
			{
				meshx.RawColors[start + index] = c;
			}
		});
		int2 size = depthData.Size;
		// A texture narrower than two pixels still gets a grid of two points across.
		_grid.PointDisplacement = (int2 p) => points[MathX.Min(p.y, size.y - 1) * size.x + MathX.Min(p.x, size.x - 1)];
		_grid.Update();
	}

	// The grid went with the mesh.
	protected override void ClearMeshData()
	{
		_grid = null;
	}

	// Intentionally empty; this grid adds no post-processing after UpdateMesh.
	protected override void FinishMesh(MeshX meshx)
	{
	}
}
