using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class CameraFrustumMesh : ProceduralMesh
{
	public readonly Sync<floatQ> Orientation;

	public readonly Sync<float> Near;

	public readonly Sync<float> Far;

	public readonly Sync<float> HorizontalAngle;

	public readonly Sync<float> VerticalAngle;

	public readonly Sync<bool> DualSided;

	public readonly Sync<bool> NearCap;

	public readonly Sync<bool> FarCap;

	private bool _dualSided;

	private bool _nearCap;

	private bool _farCap;

	private floatQ _orientation;

	private float _near;

	private float _far;

	private float _hFOV;

	private float _vFOV;

	// The given fov is vertical. The horizontal angle is derived from it and the width/height
	// aspect ratio.
	public void SetFieldOfView(float fov, float aspectRatio)
	{
		VerticalAngle.Value = fov;
		HorizontalAngle.Value = MathX.HorizontalFOVFromVerical(fov, aspectRatio);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Orientation.Value = floatQ.Identity;
		Near.Value = 0.01f;
		Far.Value = 1f;
		// Defaults to 60 degrees vertical for a 16:9 view.
		SetFieldOfView(60f, 16f / 9f);
		NearCap.Value = false;
		FarCap.Value = false;
	}

	protected override void ClearMeshData()
	{
	}

	// Snapshots the synced settings for the asset update.
	protected override void PrepareAssetUpdateData()
	{
		_orientation = Orientation;
		_dualSided = DualSided;
		_nearCap = NearCap;
		_farCap = FarCap;
		_near = Near;
		_far = Far;
		_hFOV = HorizontalAngle;
		_vFOV = VerticalAngle;
	}
}
