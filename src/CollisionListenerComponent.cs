/*
 * Forwards contact start, stay and end events from every ICollider component on the same slot to
 * three overridable hooks. OnAwake subscribes to the colliders already present and to any added
 * later. Removal, destroy and dispose detach those subscriptions, with _registeredColliders
 * recording which colliders still carry handlers. Each handler ignores events from non-trigger
 * colliders while TriggersOnly is set. Each also wraps its hook in a nest/pop pair on the world's
 * update manager.
 */
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

[Category("Hidden")]
public class CollisionListenerComponent : Component
{
	public readonly Sync<bool> TriggersOnly;

	/// <summary>
	/// Colliders whose contact events currently point at this component's handlers, so
	/// UnregisterAll can detach them without scanning the slot again.
	/// </summary>
	private SlimList<ICollider> _registeredColliders;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Slot.ComponentAdded += Slot_ComponentAdded;
		Slot.ComponentRemoved += Slot_ComponentRemoved;
		foreach (Component component in Slot.Components)
		{
			Slot_ComponentAdded(component);
		}
		// Set after the subscriptions. For data saved at type version 0, OnLoading schedules
		// UpgradeTriggersOnly to revisit this value.
		TriggersOnly.Value = true;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved under type version 0 gets UpgradeTriggersOnly run once loading finishes,
		// because the current Version is 1.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, UpgradeTriggersOnly);
		}
	}

	private void Slot_ComponentRemoved(Component component)
	{
		if (component is ICollider collider)
		{
			Unregister(collider);
			// Removing the entry keeps the list matched to colliders that still carry handlers, so
			// a later UnregisterAll does not touch this one again.
			_registeredColliders.Remove(collider);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		UnregisterAll();
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		UnregisterAll();
		Slot.ComponentAdded -= Slot_ComponentAdded;
		Slot.ComponentRemoved -= Slot_ComponentRemoved;
	}

	private void UnregisterAll()
	{
		if (_registeredColliders.Count > 0)
		{
			foreach (ICollider registeredCollider in _registeredColliders)
			{
				Unregister(registeredCollider);
			}
			// Clearing after the loop lets both OnDestroy and OnDispose call this. The second call
			// finds an empty list and does nothing.
			_registeredColliders.Clear();
		}
	}

	private void Unregister(ICollider collider)
	{
		collider.ContactStart -= HandleContactStart;
		collider.ContactStay -= HandleContactStay;
		collider.ContactEnd -= HandleContactEnd;
	}

	private void Slot_ComponentAdded(Component component)
	{
		if (component is ICollider collider)
		{
			collider.ContactStart += HandleContactStart;
			collider.ContactStay += HandleContactStay;
			collider.ContactEnd += HandleContactEnd;
			_registeredColliders.Add(collider);
		}
	}

	private void HandleContactStart(ICollider collider, ICollider other)
	{
		// When TriggersOnly is false, every contact passes. When it is true, only colliders whose
		// type counts as a trigger reach the hook.
		if (!TriggersOnly.Value || Collider.IsTrigger(collider.ColliderType))
		{
			try
			{
				World.UpdateManager.NestCurrentlyUpdating(this);
				OnContactStart(collider, other);
			}
			finally
			{
				// The pop sits in finally so an exception thrown by an override still balances the
				// nest made above.
				World.UpdateManager.PopCurrentlyUpdating(this);
			}
		}
	}

	private void HandleContactStay(ICollider collider, ICollider other)
	{
		if (!TriggersOnly.Value || Collider.IsTrigger(collider.ColliderType))
		{
			try
			{
				World.UpdateManager.NestCurrentlyUpdating(this);
				OnContactStay(collider, other);
			}
			finally
			{
				World.UpdateManager.PopCurrentlyUpdating(this);
			}
		}
	}

	private void HandleContactEnd(ICollider collider, ICollider other)
	{
		if (!TriggersOnly.Value || Collider.IsTrigger(collider.ColliderType))
		{
			try
			{
				World.UpdateManager.NestCurrentlyUpdating(this);
				OnContactEnd(collider, other);
			}
			finally
			{
				World.UpdateManager.PopCurrentlyUpdating(this);
			}
		}
	}

	protected void UpgradeTriggersOnly()
	{
		// If the slot has no trigger collider, the triggers-only filter would drop every event, so
		// it is switched off.
		if (Slot.GetComponent<Collider>((Collider c) => Collider.IsTrigger(c.Type.Value)) == null)
		{
			TriggersOnly.Value = false;
		}
	}

	protected virtual void OnContactStart(ICollider collider, ICollider other)
	{
	}

	protected virtual void OnContactStay(ICollider collider, ICollider other)
	{
	}

	protected virtual void OnContactEnd(ICollider collider, ICollider other)
	{
	}
}
