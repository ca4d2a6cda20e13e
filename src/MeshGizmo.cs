/*
 * Opens an inspector for a static mesh in a new root slot placed in front of the user; the gizmo
 * destroys itself once that inspector is removed and destroys the inspector when it goes.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Gizmos" })]
public class MeshGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected readonly RelayRef<StaticMesh> _target;

	protected readonly RelayRef<Slot> _inspectorRoot;

	public bool IsActive
	{
		get
		{
			return !IsDestroyed;
		}
		set
		{
			if (!value)
			{
				base.Slot.Destroy();
			}
		}
	}

	public void Setup(Worker targetWorker)
	{
		// A second Setup throws while the first target is still referenced, so one gizmo serves
		// one mesh.
		if (_target.Target != null)
		{
			throw new Exception("Gizmo already setup for object: " + ((_target.Target != null) ? _target.Target.ToString() : null));
		}
		StaticMesh staticMesh = (StaticMesh)targetWorker;
		_target.Target = staticMesh;
		Slot slot = base.World.AddSlot("Static Mesh Inspector");
		_inspectorRoot.Target = slot;
		WorkerInspector.Create(slot, staticMesh);
		SlotPositioning.PositionInFrontOfUser(slot, float3.Backward);
	}

	protected override void OnChanges()
	{
		if (_inspectorRoot.IsTargetRemoved)
		{
			base.Slot.Destroy();
		}
	}

	protected override void OnDestroy()
	{
		_inspectorRoot.Target?.Destroy();
	}
}
