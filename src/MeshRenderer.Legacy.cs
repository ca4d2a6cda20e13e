using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The renderer's bounds (those of its mesh, in its slot's space) and its highlight (a copy of
/// the mesh drawn with the highlight material).
/// </summary>
public partial class MeshRenderer : IBounded, IHighlightable
{
	public bool HasBoundingBox => Mesh.Target != null;

	public bool IsBoundingBoxAvailable => Mesh.IsAssetAvailable;

	public BoundingBox LocalBoundingBox => Mesh.Asset?.Bounds ?? BoundingBox.Empty();

	public BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox b = LocalBoundingBox;
			float4x4 l2g = Slot.LocalToGlobal;
			return b.Transform(ref l2g);
		}
	}

	public Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		return BoundsHelper.ComputeExactBoundsForMesh(Slot, space, Mesh.Asset?.Data);
	}

	public Task ForeachExactBoundedPoint(Slot space, Action<float3> point)
	{
		return BoundsHelper.ForeachVertexInMesh(Slot, space, Mesh.Asset?.Data, point);
	}

	/// <summary>
	/// With trackPosition the highlight keeps following this slot; otherwise the transform is
	/// copied once. Every submesh gets the highlight material.
	/// </summary>
	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		Slot slot = root.AddSlot(Slot.Name);
		if (trackPosition)
		{
			slot.SetupCopyTransform(Slot);
		}
		else
		{
			slot.CopyTransform(Slot);
		}
		MeshRenderer meshRenderer = slot.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = Mesh.Target;
		for (int i = 0; i < MathX.Max(1, Materials.Count); i++)
		{
			meshRenderer.Materials.Add(highlightMaterial);
		}
		return slot;
	}
}
