using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A mesh whose geometry its material gives: for a depth projection, the grid of points over the
/// projection's field of view, one unit ahead, that the material pushes along the view rays. The
/// geometry is made when RenderGeometry is called, not when the material changes; the material is
/// not drawn by the mesh's renderers.
/// </summary>
[Category(new string[] { "Assets/Procedural Meshes" })]
public class MaterialAssetMesh : ProceduralMesh
{
	/// <summary>
	/// Points of the projection grid per axis.
	/// </summary>
	public const int GRID_POINTS = 128;

	public readonly AssetRef<Material> LocalMaterial;

	private Grid _grid;

	private float2? _fieldOfView;

	protected override void OnAwake()
	{
		base.OnAwake();
		LocalManualUpdate = true;
	}

	/// <summary>
	/// Makes the geometry of the material as it is now.
	/// </summary>
	public void RenderGeometry()
	{
		RunManualUpdate();
	}

	protected override void PrepareAssetUpdateData()
	{
		_fieldOfView = (LocalMaterial.Target as DepthProjectionMaterial)?.FieldOfView.Value;
	}

	protected override void ClearMeshData()
	{
		_grid = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = _grid == null;
		if (_fieldOfView == null)
		{
			_grid?.Remove();
			_grid = null;
		}
		else
		{
			if (created)
			{
				_grid = new Grid(meshx, new int2(GRID_POINTS, GRID_POINTS), flatShading: false);
				_grid.PointDisplacement = p => float3.Forward;
			}
			float2 fov = _fieldOfView.Value * (MathX.PI / 360f);
			_grid.Size = new float2(MathX.Tan(fov.x), MathX.Tan(fov.y)) * 2f;
			_grid.Update();
		}
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}
}
