/*
 * Produces a frame mesh around a ContentSize rectangle with border Thickness.
 * PrepareAssetUpdateData copies the three settings, and UpdateMeshData pushes them into one Frame
 * shape. That shape is created on the first update or after ClearMeshData, and only that pass
 * flags topology.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class FrameMesh : ProceduralMesh
{
	public readonly Sync<Elements.Core.float2> ContentSize;

	public readonly Sync<float> Thickness;

	public readonly Sync<Elements.Core.float2> UVScale;

	protected override void OnAwake()
	{
		base.OnAwake();
		ContentSize.Value = Elements.Core.float2.One;
		Thickness.Value = 0.1f;
		UVScale.Value = Elements.Core.float2.One;
	}

	private Frame frame;

	private Elements.Core.float2 _size;

	private float _thickness;

	private Elements.Core.float2 _uvScale;

	protected override void PrepareAssetUpdateData()
	{
		_size = ContentSize.Value;
		_thickness = Thickness.Value;
		_uvScale = UVScale.Value;
	}

	protected override void ClearMeshData()
	{
		frame = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Topology] = frame == null;
		if (frame == null)
		{
			frame = new Frame(meshx);
		}
		frame.ContentSize = _size;
		frame.Thickness = _thickness;
		frame.UVScale = _uvScale;
		frame.Update();
	}
}
