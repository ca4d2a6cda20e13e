/*
 * Editor gizmo for a DynamicBoneSphereCollider. OnAttach adds a green SphereGizmo, and Setup binds
 * the gizmo's radius to the target's Radius in the target slot's local space. Each update then
 * copies the target's global position and rotation onto the gizmo slot.
 */
using Elements.Core;

namespace FenrefenEngine;

[GizmoForComponent(typeof(DynamicBoneSphereCollider))]
[Category(new string[] { "Utility/Gizmos" })]
public class DynamicBoneSphereColliderGizmo : Component, IComponentGizmo
{
	protected readonly RelayRef<DynamicBoneSphereCollider> _target;

	protected readonly SyncRef<SphereGizmo> _sphereGizmo;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			if (!value)
			{
				// Deactivating the gizmo destroys its slot.
				Slot.Destroy();
			}
		}
	}

	public void Setup(Worker targetWorker)
	{
		// Setup relies on OnAttach having already set _sphereGizmo, and the cast throws if it is
		// given another worker type.
		DynamicBoneSphereCollider dynamicBoneSphereCollider = (DynamicBoneSphereCollider)targetWorker;
		_target.Target = dynamicBoneSphereCollider;
		_sphereGizmo.Target.TargetRadius.Target = dynamicBoneSphereCollider.Radius;
		_sphereGizmo.Target.RadiusSpace.UseLocalSpaceOf(dynamicBoneSphereCollider.Slot);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_sphereGizmo.Target = Slot.AttachComponent<SphereGizmo>();
		_sphereGizmo.Target.SetColor(colorX.Green);
	}

	protected override void OnCommonUpdate()
	{
		if (!(_target.Target == null))
		{
			DynamicBoneSphereCollider target = _target.Target;
			Slot.GlobalPosition = target.Slot.GlobalPosition;
			Slot.GlobalRotation = target.Slot.GlobalRotation;
		}
	}
}
