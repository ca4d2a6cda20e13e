/*
 * Shows a green sphere gizmo that matches an IcoSphereMesh's Radius on its slot. OnAttach creates
 * the sphere gizmo, and Setup needs it to exist before linking it to the target.
 */
using Elements.Core;

namespace FenrefenEngine;

[GizmoForComponent(typeof(IcoSphereMesh))]
[Category("Utility/Gizmos")]
public class IcoSphereMeshGizmo : Component, IComponentGizmo, IGizmo
{
	protected readonly RelayRef<IcoSphereMesh> _target;

	protected readonly SyncRef<SphereGizmo> _sphereGizmo;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			// Deactivating destroys the gizmo's slot rather than hiding it.
			if (!value)
			{
				base.Slot.Destroy();
			}
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_sphereGizmo.Target = base.Slot.AttachComponent<SphereGizmo>();
		_sphereGizmo.Target.SetColor(colorX.Green);
	}

	public void Setup(Worker targetWorker)
	{
		// The explicit cast throws if the worker is not an IcoSphereMesh.
		_target.Target = (IcoSphereMesh)targetWorker;
		_sphereGizmo.Target.TargetRadius.Target = _target.Target.Radius;
		_sphereGizmo.Target.TargetSlot.Target = _target.Target.Slot;
	}
}
