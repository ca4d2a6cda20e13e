/*
 * Shows a green SphereGizmo for a SphereMesh, linking the gizmo's radius to the target's Radius
 * field and the gizmo's slot to the target's slot. OnAttach creates the gizmo on the same slot, so
 * Setup, which dereferences it, has to run after attachment.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[GizmoForComponent(typeof(SphereMesh))]
[Category(new string[] { "Utility/Gizmos" })]
public class SphereMeshGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected readonly RelayRef<SphereMesh> _target;

	protected readonly SyncRef<SphereGizmo> _sphereGizmo;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			// Deactivating destroys the gizmo's whole slot rather than toggling a flag.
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
		_target.Target = (SphereMesh)targetWorker;
		_sphereGizmo.Target.TargetRadius.Target = _target.Target.Radius;
		_sphereGizmo.Target.TargetSlot.Target = _target.Target.Slot;
	}
}
