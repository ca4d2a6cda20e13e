/*
 * Builds an icosphere mesh from a kept IcoSphere shape, which is recreated only when the
 * subdivision count or flat shading changes. Subclasses can react after each reshape through
 * OnIcosphereUpdated.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class IcoSphereMesh : ProceduralMesh
{
	[DefaultValue(0.5f)]
	public readonly Sync<float> Radius;

	[DefaultValue(2)]
	public readonly Sync<int> Subdivisions;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<float> FlatFaceExtrude;

	[DefaultValue(1f)]
	public readonly Sync<float> FlatFaceScale;

	private IcoSphere icosphere;

	private float _radius;

	private int _subdiv;

	private bool _flatShading;

	private float _flatFaceExtrude;

	private float _flatFaceScale;

	protected override void PrepareAssetUpdateData()
	{
		// Values that MathX.FilterInvalid rejects fall back to 0.
		_radius = MathX.FilterInvalid(Radius.Value, 0f);
		// Subdivisions outside 0..9 are clamped, so 12 becomes 9 and -1 becomes 0.
		_subdiv = MathX.Clamp(Subdivisions.Value, 0, 9);
		_flatShading = FlatShading.Value;
		_flatFaceExtrude = MathX.FilterInvalid(FlatFaceExtrude.Value, 0f);
		_flatFaceScale = MathX.FilterInvalid(FlatFaceScale.Value, 0f);
	}

	protected override void ClearMeshData()
	{
		icosphere = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		if (icosphere == null || icosphere.FlatShading != _flatShading || icosphere.Subdivisions != _subdiv)
		{
			((MeshXShape)icosphere)?.Remove();
			icosphere = new IcoSphere((TriangleSubmesh)meshx, _subdiv, _flatShading);
			geometryChanged = true;
		}
		icosphere.Radius = _radius;
		icosphere.FlatFaceExtrude = _flatFaceExtrude;
		icosphere.FlatFaceScale = _flatFaceScale;
		((MeshXShape)icosphere).Update();
		// Called on every update after the shape's own Update, whether or not the shape was
		// rebuilt.
		OnIcosphereUpdated(icosphere);
		uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
	}

	public override void CreateCollider()
	{
		// The collider's radius follows the Radius field itself, not the filtered snapshot.
		Slot.AttachComponent<SphereCollider>().Radius.DriveFrom(Radius);
	}

	protected virtual void OnIcosphereUpdated(IcoSphere icosphere)
	{
	}
}
