/*
 * Binds one worker to a component gizmo and records the gizmo's type; the worker is either a
 * component on the link's own slot or that slot itself. Setup may succeed only once, and it
 * rejects a second link on this slot for the same worker and gizmo type. Whenever either reference
 * is lost, or the authority finds the link no longer valid, RemoveGizmo destroys the gizmo's slot
 * and then this link.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class GizmoLink : Component
{
	protected readonly SyncRef<Worker> _worker;

	protected readonly RelayRef<IComponentGizmo> _gizmo;

	protected readonly SyncType _type;

	public Worker TargetWorker => _worker.Target;

	public IComponentGizmo Gizmo => _gizmo.Target;

	public Type LinkedGizmoType => _type.Value;

	public bool IsSetup
	{
		get
		{
			if (_worker.Target != null && _gizmo.Target != null)
			{
				// A gizmo reference whose target was removed does not count as set up.
				return !_gizmo.IsTargetRemoved;
			}
			return false;
		}
	}

	public void Setup(Worker worker, IComponentGizmo gizmo)
	{
		if (TargetWorker != null || Gizmo != null)
		{
			throw new Exception("This GizmoLink is already setup");
		}
		Component component = worker as Component;
		Slot slot = worker as Slot;
		if (component != null && component.Slot != Slot)
		{
			throw new ArgumentException("Component must belong to the same Slot as the GizmoLink");
		}
		if (slot != null && slot != Slot)
		{
			throw new ArgumentException("GizmoLink for a Slot must be attached to that Slot");
		}
		if (component == null && slot == null)
		{
			throw new ArgumentException("Unsupported Worker type: " + worker.GetType());
		}
		_worker.Target = worker;
		_gizmo.Target = gizmo;
		_type.Value = gizmo.GetType();
		// On a duplicate, all three fields are cleared before throwing, which leaves the link
		// unset.
		if (!Validate())
		{
			Worker target = _worker.Target;
			IComponentGizmo existingGizmo = _gizmo.Target;
			Type value = _type.Value;
			_worker.Target = null;
			_gizmo.Target = null;
			_type.Value = null;
			throw new Exception($"A GizmoLink already exists for this component. Worker: {target}, Gizmo: {existingGizmo}, Type: {value}");
		}
	}

	protected override void OnChanges()
	{
		_ = TargetWorker;
		_ = TargetWorker;
		if (_worker.Target == null || _gizmo.Target == null)
		{
			RemoveGizmo();
		}
		else if (base.World.IsAuthority && (!Validate() || _gizmo.Target == null))
		{
			RemoveGizmo();
		}
	}

	protected override void OnDestroy()
	{
		RemoveGizmo();
	}

	public void RemoveGizmo()
	{
		// The gizmo's whole slot is destroyed, not just the gizmo component.
		Gizmo?.Slot.Destroy();
		_worker.Target = null;
		_gizmo.Target = null;
		Destroy();
	}

	private bool Validate()
	{
		// The callback returns false when it meets another set-up link with the same worker and
		// gizmo type. Setup treats a false result as a duplicate.
		return Slot.ForeachComponent(delegate(GizmoLink link)
		{
			if (link != this && link.TargetWorker == TargetWorker && link._type.Value == _type.Value && link.IsSetup)
			{
				return false;
			}
			return true;
		});
	}
}
