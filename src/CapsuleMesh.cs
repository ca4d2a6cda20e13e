/*
 * Builds a capsule mesh through a UVSphereCapsule generator and can attach a CapsuleCollider whose
 * radius and height are driven from this mesh's fields. The generator is kept across updates and
 * rebuilt only when rings, segments or shading change, or after ClearMeshData drops it; radius,
 * height and UV scale are applied on every update.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class CapsuleMesh : ProceduralMesh
{
	[Range(0f, 10f)]
	public readonly Sync<float> Radius;

	[Range(0f, 10f)]
	public readonly Sync<float> Height;

	[Range(3f, 128f)]
	public readonly Sync<int> Segments;

	[Range(3f, 128f)]
	public readonly Sync<int> Rings;

	public readonly Sync<UVSphereCapsule.Shading> Shading;

	public readonly Sync<float2> UVScale;

	public readonly Sync<bool> DualSided;

	private UVSphereCapsule uvcapsule;

	private int segments;

	private int rings;

	private int baseVerts;

	private int baseTrigs;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.5f;
		Height.Value = 2f;
		Segments.Value = 32;
		Rings.Value = 16;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// Counts are clamped to 3..4096 here whatever the Range attributes allow, so 2 becomes 3
		// and 5000 becomes 4096.
		segments = MathX.Clamp(Segments.Value, 3, 4096);
		rings = MathX.Clamp(Rings.Value, 3, 4096);
	}

	protected override void ClearMeshData()
	{
		uvcapsule = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		if (uvcapsule == null || uvcapsule.Rings != rings || uvcapsule.Segments != segments || uvcapsule.ShadingType != (UVSphereCapsule.Shading)Shading)
		{
			if (uvcapsule != null)
			{
				// The old generator's Remove runs before a new one is built on the same submesh.
				uvcapsule.Remove();
			}
			uvcapsule = new UVSphereCapsule((TriangleSubmesh)meshx, rings, segments, (UVSphereCapsule.Shading)Shading, true);
			geometryChanged = true;
		}
		uvcapsule.UVScale = UVScale.Value;
		uvcapsule.Radius = Radius;
		uvcapsule.Height = Height;
		uvcapsule.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
	}

	public override void CreateCollider()
	{
		CapsuleCollider capsuleCollider = Slot.AttachComponent<CapsuleCollider>();
		capsuleCollider.Radius.DriveFrom(Radius, false, false, true);
		capsuleCollider.Height.DriveFrom(Height, false, false, true);
	}
}
