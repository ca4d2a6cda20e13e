/*
 * Builds a beveled box mesh from synced size, bevel and UV settings. PrepareAssetUpdateData copies
 * the synced values into private fields, and UpdateMeshData applies them to a BevelBox that is
 * kept between updates and recreated only after ClearMeshData drops it.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class BevelBoxMesh : ProceduralMesh
{
	public readonly Sync<float3> Size;

	public readonly Sync<float> Bevel;

	public readonly Sync<float3> UVScale;

	public readonly Sync<bool> ScaleUVWithSize;

	private BevelBox box;

	private float3 _size;

	private float _bevel;

	private float3 _uvScale;

	private bool _scaleUVwithSize;

	protected override void PrepareAssetUpdateData()
	{
		_size = Size.Value;
		_bevel = Bevel.Value;
		_uvScale = UVScale.Value;
		_scaleUVwithSize = ScaleUVWithSize.Value;
	}

	protected override void ClearMeshData()
	{
		box = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = box == null;
		if (created)
		{
			box = new BevelBox(meshx);
		}
		box.Size = _size;
		box.Bevel = _bevel;
		// With ScaleUVWithSize on, the UV scale is multiplied per axis by the size, so Size
		// (2,1,1) with UVScale One gives (2,1,1).
		box.UVScale = _scaleUVwithSize ? _uvScale * _size : _uvScale;
		box.Update();
		// Geometry is flagged as changed only on the update that created the box.
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float3.One;
		Bevel.Value = 0.1f;
		UVScale.Value = float3.One;
	}
}
