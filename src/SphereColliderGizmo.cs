/*
 * Shows a green sphere gizmo for a SphereCollider and keeps it on the collider's pose. OnAttach
 * creates the sphere gizmo, and Setup binds its radius to the collider's Radius in the collider's
 * local space. Setup relies on that gizmo already existing.
 */
using Elements.Core;

#nullable enable

namespace FenrefenEngine;

[GizmoForComponent(typeof(SphereCollider))]
[Category(new string[] { "Utility/Gizmos" })]
public class SphereColliderGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected readonly RelayRef<SphereCollider> _target;

	protected readonly SyncRef<SphereGizmo> _sphereGizmo;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			// Setting false destroys this gizmo's slot, setting true does nothing, and reading
			// always returns true.
			if (!value)
			{
				Slot.Destroy();
			}
		}
	}

	public void Setup(Worker targetWorker)
	{
		// The cast throws if the worker is not a SphereCollider.
		SphereCollider sphereCollider = (SphereCollider)targetWorker;
		_target.Target = sphereCollider;
		_sphereGizmo.Target.TargetRadius.Target = sphereCollider.Radius;
		_sphereGizmo.Target.RadiusSpace.UseLocalSpaceOf(sphereCollider.Slot);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_sphereGizmo.Target = Slot.AttachComponent<SphereGizmo>();
		_sphereGizmo.Target.SetColor(colorX.Green);
	}

	protected override void OnCommonUpdate()
	{
		// If the target is gone, the slot keeps its last pose.
		if (_target.Target != null)
		{
			SphereCollider target = _target.Target;
			Slot.GlobalPosition = target.Slot.GlobalPosition;
			Slot.GlobalRotation = target.Slot.GlobalRotation;
		}
	}
}
