/*
 * Builds a UV sphere mesh and can attach a matching sphere collider. PrepareAssetUpdateData clamps
 * Segments and Rings into private fields, and UpdateMeshData reads those fields. The
 * UVSphereCapsule is kept between updates and rebuilt only when ring count, segment count or
 * shading changes. Otherwise only the radius and UV scale are pushed into it. ClearMeshData drops
 * it, so the next update rebuilds it.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class SphereMesh : ProceduralMesh
{
	[Range(0f, 10f)]
	public readonly Sync<float> Radius;

	[Range(3f, 128f)]
	public readonly Sync<int> Segments;

	[Range(3f, 128f)]
	public readonly Sync<int> Rings;

	public readonly Sync<UVSphereCapsule.Shading> Shading;

	public readonly Sync<float2> UVScale;

	private UVSphereCapsule sphere;

	private int segments;

	private int rings;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.5f;
		Segments.Value = 32;
		Rings.Value = 16;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// The clamp applies whatever value is set: 2 becomes 3, and 5000 becomes 4096.
		segments = MathX.Clamp(Segments.Value, 3, 4096);
		rings = MathX.Clamp(Rings.Value, 3, 4096);
	}

	protected override void ClearMeshData()
	{
		sphere = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool created = false;
		if (sphere == null || sphere.Rings != rings || sphere.Segments != segments || sphere.ShadingType != Shading.Value)
		{
			// The old generator is removed from the mesh before a new one is built on the same
			// submesh.
			sphere?.Remove();
			sphere = new UVSphereCapsule((TriangleSubmesh)meshx, rings, segments, Shading.Value, false);
			created = true;
		}
		sphere.Radius = Radius;
		sphere.UVScale = UVScale.Value;
		sphere.Update();
		// The geometry hint is true only after a rebuild. A radius-only change leaves it false.
		uploadHint[MeshUploadHint.Flag.Geometry] = created;
	}

	public override void CreateCollider()
	{
		// The collider's Radius is driven from this mesh's Radius, so later edits keep the two the
		// same size.
		Slot.AttachComponent<SphereCollider>().Radius.DriveFrom(Radius);
	}
}
