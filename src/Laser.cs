/*
 * Builds a thin beam. On attach, it adds a segment mesh with a rim-metallic material and a
 * RayDriver to the same slot, and hands the driver the mesh's two endpoints. The three SyncRefs
 * keep these parts so the properties can reach them later. The wrappers dereference their targets
 * directly, so they depend on OnAttach having filled those targets.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class Laser : Component
{
	public const float DEFAULT_RADIUS = 0.0025f;

	protected readonly SyncRef<PBS_RimMetallic> _material;

	protected readonly SyncRef<RayDriver> _rayDriver;

	protected readonly SyncRef<MeshRenderer> _meshRenderer;

	public PBS_RimMetallic Material => _material.Target;

	public RayDriver RayDriver => _rayDriver.Target;

	public RaycastHit LastLocalHit => RayDriver.LastLocalHit;

	public float MaxDistance
	{
		get
		{
			return (float)RayDriver.MaxDistance;
		}
		set
		{
			RayDriver.MaxDistance.Value = value;
		}
	}

	public bool Visible
	{
		get
		{
			return _meshRenderer.Target.Enabled;
		}
		set
		{
			_meshRenderer.Target.Enabled = value;
		}
	}

	/// <summary>
	/// Colors the beam: its body, its glow and its rim take the color.
	/// </summary>
	public void SetColor(colorX color)
	{
		PBS_RimMetallic material = _material.Target;
		material.AlbedoColor.Value = color;
		material.EmissiveColor.Value = color;
		material.RimColor.Value = color;
	}

	protected override void OnAttach()
	{
		AttachedModel<SegmentMesh, PBS_RimMetallic> model = Slot.AttachMesh<SegmentMesh, PBS_RimMetallic>();
		RayDriver rayDriver = Slot.AttachComponent<RayDriver>();
		model.mesh.HighPriorityIntegration.Value = true;
		model.renderer.ShadowCastMode.Value = ShadowCastMode.Off;
		_material.Target = model.material;
		_rayDriver.Target = rayDriver;
		_meshRenderer.Target = model.renderer;
		model.mesh.Radius.Value = DEFAULT_RADIUS;
		// Starts nearly pure red: full red, with green and blue at 0.1.
		SetColor(new colorX(1f, 0.1f, 0.1f));
		model.material.Transparent.Value = true;
		model.material.Metallic.Value = 0.6f;
		model.material.Smoothness.Value = 0.8f;
		model.material.RimPower.Value = 1f;
		// The driver now targets the mesh's endpoints, which lets the drawn segment follow the
		// ray.
		rayDriver.PointA.Target = model.mesh.PointA;
		rayDriver.PointB.Target = model.mesh.PointB;
	}
}
