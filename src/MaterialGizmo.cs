/*
 * Opens an inspector for a material provider in a new root slot placed in front of the user and
 * ties the gizmo's lifetime to it: removing the inspector destroys the gizmo, and destroying the
 * gizmo destroys the inspector.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Gizmos" })]
public class MaterialGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected readonly RelayRef<MaterialProvider> _target;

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
		// Setup may run only once per gizmo; a second call throws while the first target is still
		// referenced.
		if (_target.Target != null)
		{
			throw new Exception("Gizmo already setup for object: " + ((_target.Target != null) ? _target.Target.ToString() : null));
		}
		MaterialProvider materialProvider = (MaterialProvider)targetWorker;
		_target.Target = materialProvider;
		Slot slot = base.World.AddSlot("Material Inspector");
		_inspectorRoot.Target = slot;
		WorkerInspector.Create(slot, materialProvider);
		PositionInFrontOfUser();
	}

	public void PositionInFrontOfUser()
	{
		SlotPositioning.PositionInFrontOfUser(_inspectorRoot.Target, float3.Backward);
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
