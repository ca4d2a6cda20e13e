/*
 * Procedural box mesh. Settings are copied into private fields before the mesh update, and the
 * update reuses one Box generator, flagging geometry for upload only when that generator is new.
 * CreateCollider adds a box collider whose Size is driven by this mesh's Size.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class BoxMesh : ProceduralMesh
{
	public readonly Sync<float3> Size;

	public readonly Sync<float3> UVScale;

	/// <summary>Multiplies the UV scale by the size, so the texture keeps its scale on any box.</summary>
	public readonly Sync<bool> ScaleUVWithSize;

	private Box box;

	private float3 _size;

	private float3 _uvScale;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float3.One;
		UVScale.Value = float3.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		_size = Size.Value;
		// UVScale (1,1,1) on a box of size (2,1,3) gives (2,1,3) when scaling is on, and stays
		// (1,1,1) when it is off.
		_uvScale = ScaleUVWithSize.Value ? UVScale.Value * _size : UVScale.Value;
	}

	protected override void ClearMeshData()
	{
		// Dropping the generator makes the next UpdateMeshData build a new one on the mesh it is
		// given.
		box = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = box == null;
		if (created)
		{
			box = new Box(meshx);
		}
		box.Size = _size;
		box.UVScale = _uvScale;
		box.Update();
		// The geometry flag is true only on the update that built the generator.
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}

	public override void CreateCollider()
	{
		Slot.AttachComponent<BoxCollider>().Size.DriveFrom(Size);
	}
}
