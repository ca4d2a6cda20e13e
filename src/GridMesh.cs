/*
 * Builds a flat grid mesh of Points vertices spread over Size, optionally pushed out by a
 * displacement texture, then turned by Rotation. PrepareAssetUpdateData copies the synced fields
 * into private snapshots, and the async update reads only those snapshots. It keeps one Grid shape
 * between updates and rebuilds it when the point count or shading changes. ClearMeshData drops the
 * shape, so the next update rebuilds it.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System.Threading.Tasks;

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

	/// <summary>
	/// Passed as the owner token to the texture's read lock, so the same object is used to request
	/// and release it.
	/// </summary>
	private object textureLock = new object();

	public float3 Facing
	{
		set
		{
			// The rotation is built looking along the negated facing vector.
			Rotation.Value = floatQ.LookRotation(-value);
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float2.One;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// Each axis is held to at least 2 points, so the UV divisions by points - 1 below never
		// divide by zero.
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

	/// <summary>
	/// The grid of points over Size, turned by Rotation; with a displacement texture each point is
	/// pushed out of the grid (along its facing) by the texture's red at the point times the
	/// magnitude. The grid is made anew when its point count or shading changes.
	/// </summary>
	protected override async Task UpdateMeshDataAsync(MeshX meshx)
	{
		bool rebuild = grid == null || grid.Points != _points || grid.FlatShading != _flatShading;
		if (rebuild)
		{
			grid?.Remove();
			grid = new Grid(meshx, _points, _flatShading);
		}
		grid.Size = _size;
		grid.UVScale = _uvScale;
		grid.UVOffset = _uvOffset;
		// Cleared on every update so that a sampler from an earlier update is not kept when the
		// texture is gone or the magnitude is 0.
		grid.PointDisplacement = null;
		Texture2D texture = DisplacementTexture.Asset;
		Bitmap2D displacement = null;
		bool locked = texture != null && _displacementMagnitude != 0f;
		if (locked)
		{
			await texture.RequestReadLock(textureLock);
			displacement = await texture.GetReadableTextureData();
		}
		try
		{
			if (displacement != null)
			{
				int2 points = _points;
				float magnitude = _displacementMagnitude;
				// Point p maps to UV p / (points - 1). With Points (3,5), p (1,2) samples UV (0.5,
				// 0.5). The closure reads the local copies rather than the fields.
				grid.PointDisplacement = (int2 p) => float3.Backward * (displacement.SampleUV(new float2((float)p.x / (points.x - 1), (float)p.y / (points.y - 1))).r * magnitude);
			}
			grid.Update();
		}
		finally
		{
			// The lock is released in finally, so it is let go even if Update throws.
			if (locked)
			{
				texture.ReleaseReadLock(textureLock);
			}
		}
		// Rotation is applied after Update and only to this grid's vertex range; normals turn with
		// the same quaternion.
		for (int i = grid.VertexStart; i < grid.VertexStart + grid.VertexCount; i++)
		{
			meshx.RawPositions[i] = _rotation * meshx.RawPositions[i];
			meshx.RawNormals[i] = _rotation * meshx.RawNormals[i];
		}
		uploadHint[MeshUploadHint.Flag.Geometry] = rebuild;
	}
}
