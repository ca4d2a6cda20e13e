/*
 * Builds a three-axis cross as three boxes in one mesh: each box is Size long on its own axis and
 * BarSize thick on the other two. PrepareAssetUpdateData copies the settings, and UpdateMeshData
 * applies them. The boxes are created once and reused until ClearMeshData drops them.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class CrossMesh : ProceduralMesh
{
	public readonly Sync<float> Size;

	public readonly Sync<float> BarRatio;

	public float BarSize
	{
		get
		{
			return Size.Value * BarRatio.Value;
		}
		set
		{
			// Stores the bar size as a ratio of the current Size, so later Size changes scale the
			// bars too; e.g. Size 0.1 and BarSize 0.02 give ratio 0.2.
			BarRatio.Value = value / Size.Value;
		}
	}

	protected override void OnAttach()
	{
		Size.Value = 0.1f;
		BarRatio.Value = 0.2f;
	}

	private Box x;

	private Box y;

	private Box z;

	private float _size;

	private float _barSize;

	protected override void PrepareAssetUpdateData()
	{
		_size = Size.Value;
		_barSize = BarSize;
	}

	protected override void ClearMeshData()
	{
		x = null;
		y = null;
		z = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		// Topology is flagged only on the pass that creates the boxes; later passes only resize
		// the existing ones.
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Topology] = x == null;
		if (x == null)
		{
			x = new Box(meshx);
			y = new Box(meshx);
			z = new Box(meshx);
		}
		x.Size = new Elements.Core.float3(_size, _barSize, _barSize);
		y.Size = new Elements.Core.float3(_barSize, _size, _barSize);
		z.Size = new Elements.Core.float3(_barSize, _barSize, _size);
		x.Update();
		y.Update();
		z.Update();
	}
}
