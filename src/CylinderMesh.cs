/*
 * Procedural cylinder built with a ConicalFrustum generator whose top and bottom radii are both
 * Radius. The generator is rebuilt only when the side count, caps or flat shading change, and only
 * a rebuild flags geometry for upload. CreateCollider adds a cylinder collider driven by Radius
 * and Height.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class CylinderMesh : ProceduralMesh
{
	public readonly Sync<float> Height;

	public readonly Sync<float> Radius;

	public readonly Sync<int> Sides;

	public readonly Sync<bool> Caps;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<float2> UVScale;

	private ConicalFrustum cylinder;

	private int sides;

	protected override void OnAwake()
	{
		base.OnAwake();
		Height.Value = 1f;
		Radius.Value = 0.5f;
		Sides.Value = 32;
		Caps.Value = true;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// At least 3 sides, so 0 or 2 become 3.
		sides = Math.Max(3, Sides.Value);
	}

	protected override void ClearMeshData()
	{
		cylinder = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = false;
		if (cylinder == null || cylinder.Sides != sides || cylinder.Cap != Caps.Value || cylinder.FlatShading != FlatShading.Value)
		{
			// The old generator's Remove runs before a new one is built on the same mesh.
			cylinder?.Remove();
			cylinder = new ConicalFrustum(meshx, sides, FlatShading.Value, Caps.Value);
			created = true;
		}
		// A cylinder is a frustum with both ends the same size.
		cylinder.Radius = Radius;
		cylinder.RadiusTop = Radius;
		cylinder.Height = Height;
		cylinder.UVScale = UVScale.Value;
		cylinder.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}

	public override void CreateCollider()
	{
		CylinderCollider collider = Slot.AttachComponent<CylinderCollider>();
		collider.Radius.DriveFrom(Radius);
		collider.Height.DriveFrom(Height);
	}
}
