/*
 * Gizmo for a BoxMesh: it attaches a BoxGizmo to its own slot and links that gizmo's size, center
 * and target slot to the mesh's Size field and its slot's position.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Gizmos" })]
[GizmoForComponent(typeof(BoxMesh))]
public class BoxMeshGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected readonly RelayRef<BoxMesh> _target;
	protected readonly SyncRef<BoxGizmo> _cubeGizmo;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			// The getter always reports active; setting false destroys the gizmo's slot.
			if (!value)
			{
				Slot.Destroy();
			}
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_cubeGizmo.Target = Slot.AttachComponent<BoxGizmo>();
	}

	public void Setup(Worker targetWorker)
	{
		// The cast throws if the worker is not a BoxMesh, and the lines below need the BoxGizmo
		// that OnAttach created.
		_target.Target = (BoxMesh)targetWorker;
		_cubeGizmo.Target.BoxSize.Target = _target.Target.Size;
		_cubeGizmo.Target.BoxCenter.Target = _target.Target.Slot.Position_Field;
		// Size is read in the mesh slot's own space and the center in its parent's, matching the
		// slot position field it is linked to.
		_cubeGizmo.Target.BoxSizeSpace.UseLocalSpaceOf(_target.Target.Slot);
		_cubeGizmo.Target.BoxCenterSpace.UseLocalSpaceOfParent(_target.Target.Slot);
		_cubeGizmo.Target.TargetSlot.Target = _target.Target.Slot;
	}
}
