/*
 * Generates a cone or truncated cone from synced dimensions through a ConicalFrustum shape that is
 * kept between updates. The shape is rebuilt only when the side count, caps or flat shading
 * change. Other parameters are reassigned and recomputed, and only a rebuild reports a structure
 * change in the upload hint.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public partial class ConeMesh : ProceduralMesh
{
	public readonly Sync<float> Height;

	public readonly Sync<float> RadiusBase;

	public readonly Sync<float> RadiusTop;

	public readonly Sync<int> Sides;

	public readonly Sync<bool> Caps;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<float2> UVScale;

	private ConicalFrustum cone;

	private int sides;

	/// <summary>
	/// The cone stands centered on the slot along its Y axis, so its tip (or top cap) is half the
	/// height up and its base half the height down.
	/// </summary>
	public float3 LocalTopPoint => new float3(0f, Height.Value * 0.5f, 0f);

	public float3 LocalBottomPoint => new float3(0f, Height.Value * -0.5f, 0f);

	public float3 TopPoint => base.Slot.LocalPointToGlobal(LocalTopPoint);

	public float3 BottomPoint => base.Slot.LocalPointToGlobal(LocalBottomPoint);

	protected override void PrepareAssetUpdateData()
	{
		// Values below 3, including zero or negative ones, are raised to 3.
		sides = Math.Max(3, (int)Sides);
	}

	protected override void ClearMeshData()
	{
		// Dropping the reference makes the next UpdateMeshData create a fresh shape.
		cone = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		// The check compares against the clamped copy, so Sides changing from 1 to 2 does not
		// cause a rebuild, since both clamp to 3.
		if (cone == null || cone.Sides != sides || cone.Cap != Caps.Value || cone.FlatShading != FlatShading.Value)
		{
			// The old shape is removed from the mesh before the new one is added.
			cone?.Remove();
			cone = new ConicalFrustum(meshx, sides, FlatShading.Value, Caps.Value);
			geometryChanged = true;
		}
		cone.Radius = RadiusBase;
		cone.RadiusTop = RadiusTop;
		cone.Height = Height;
		cone.UVScale = UVScale.Value;
		cone.Update();
		uploadHint[MeshUploadHint.Flag.StructureChangeDebug] = geometryChanged;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Height.Value = 1f;
		RadiusBase.Value = 0.5f;
		// A top radius of 0 gives a pointed cone; a positive top radius gives a frustum.
		RadiusTop.Value = 0f;
		Sides.Value = 32;
		Caps.Value = true;
		UVScale.Value = float2.One;
	}

	public override void CreateCollider()
	{
		ConeCollider coneCollider = base.Slot.AttachComponent<ConeCollider>();
		// Only the base radius and the height drive the collider; RadiusTop does not.
		coneCollider.Radius.DriveFrom(RadiusBase);
		coneCollider.Height.DriveFrom(Height);
	}
}
