using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class GridMesh : ProceduralMesh
{
	public readonly Sync<int2> Points;

	public readonly Sync<floatQ> Rotation;

	public readonly Sync<float2> Size;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<float2> UVScale;

	public readonly Sync<float2> UVOffset;

	public readonly Sync<float> DisplacementMagnitude;

	public readonly AssetRef<Texture2D> DisplacementTexture;

	private Grid grid;

	private int2 _points;

	private float2 _size;

	private floatQ _rotation;

	private bool _flatShading;

	private float2 _uvScale;

	private float2 _uvOffset;

	private float _displacementMagnitude;

	private object textureLock = new object();

	public float3 Facing
	{
		set
		{
			// The rotation looks along the negated direction, so the grid ends up facing the given
			// vector.
			Rotation.Value = floatQ.LookRotation(-value);
		}
	}

	/// <summary>
	/// Copies the synced values into plain fields so the asynchronous mesh update reads a stable
	/// snapshot.
	/// </summary>
	protected override void PrepareAssetUpdateData()
	{
		// Fewer than two points per axis cannot form a cell, so each component is raised to at
		// least 2, e.g. (1, 5) becomes (2, 5).
		_points = MathX.Max(Points.Value, 2);
		_size = Size.Value;
		_rotation = Rotation.Value;
		_uvScale = UVScale;
		_uvOffset = UVOffset;
		_flatShading = FlatShading.Value;
		_displacementMagnitude = DisplacementMagnitude.Value;
	}

	protected override void ClearMeshData()
	{
		grid = null;
	}

	protected override bool UseAsyncUpdate => true;
}
