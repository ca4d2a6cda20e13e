/*
 * Notifies listeners when any ancestor of a watched slot gets a new parent, using a tree of
 * handlers that exists only along paths to slots with listeners. The extension methods create the
 * handler path on registration and only look it up, without creating it, on unregistration.
 */
namespace FenrefenEngine;

public class ChangedHierarchyEventManager : SlotHierarchyEventManger<ChangedHierarchyEventHandler, ChangedHierarchyEventManager>
{
	public ChangedHierarchyEventManager(World world) : base(world)
	{

	}

	public override void HandlerRemoved(ChangedHierarchyEventHandler handler)
	{

	}

	protected override ChangedHierarchyEventHandler CreateNew(Slot slot)
	{
		return new ChangedHierarchyEventHandler(this, slot);
	}
}

public class ChangedHierarchyEventHandler : SlotHierarchyEventHandler<ChangedHierarchyEventHandler, ChangedHierarchyEventManager>
{
	public ChangedHierarchyEventHandler(ChangedHierarchyEventManager manager, Slot slot) : base(manager, slot)
	{

	}

	/// <summary>
	/// Removing a listener runs CheckRemove, which destroys this handler if no listeners or child
	/// handlers remain.
	/// </summary>
	public event HierarchyChangedHandler HierarchyChanged
	{
		add
		{
			_hierarchyChanged += value;
		}
		remove
		{
			_hierarchyChanged -= value;
			CheckRemove();
		}
	}

	private event HierarchyChangedHandler _hierarchyChanged;

	public override bool HasListeners => _hierarchyChanged != null;

	protected override void OnParentChanged()
	{
		RunParentChanged(Slot);
	}

	/// <summary>
	/// Passes the slot whose parent actually changed as origin, so listeners on descendant handlers
	/// receive both their own slot and the reparented ancestor.
	/// </summary>
	private void RunParentChanged(Slot origin)
	{
		_hierarchyChanged?.Invoke(Slot, origin);

		foreach (var child in _children)
		{
			child.RunParentChanged(origin);
		}
	}

	protected override void Destroy(bool isSlotDisposing)
	{
		base.Destroy(isSlotDisposing);
		_hierarchyChanged = null;
	}
}

public static class ChangedHierarchyEventExtensions
{
	public static ChangedHierarchyEventHandler RegisterHierarchyChangedEvent(this Slot slot, HierarchyChangedHandler callback)
	{
		// Passing true creates any missing handlers from the root down to this slot.
		var handler = slot.World.ChangedHierarchyEvents.GetHandler(slot, true);
		handler.HierarchyChanged += callback;
		return handler;
	}

	public static void UnregisterHierarchyChangedEvent(this Slot slot, HierarchyChangedHandler callback)
	{
		// Removed slots and slots without a handler are skipped; passing false keeps the lookup
		// from creating handlers.
		if (slot.IsRemoved) return;
		var handler = slot.World.ChangedHierarchyEvents.GetHandler(slot, false);
		if (handler != null)
		{
			handler.HierarchyChanged -= callback;
		}
	}
}
