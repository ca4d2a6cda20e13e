/*
 * Tracks which slots moved or were rescaled and delivers SlotMoved and SlotScaled callbacks in
 * batches, with separate general and physics handler trees per world. A slot's MarkMoved forwards
 * to its handlers, and each handler joins its manager's pending list when it first becomes dirty.
 * RunMovedEvents then sends events parent-first by depth, and each handler passes its dirty mask
 * down to its children. A handler's event bits cover its own listeners and those of any
 * descendant, so subtrees nobody listens to are cleared without invoking callbacks.
 */
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Per-slot link to at most one general and one physics handler, so the slot reaches them directly
/// without walking the hierarchy.
/// </summary>
public class SlotMovedEventManagers
{
	internal GeneralMovedHierarchyEventHandler generalHandler;
	internal PhysicsMovedHierarchyEventHandler physicsHandler;

	public void MarkMoved(bool scaleChanged)
	{
		generalHandler?.MarkMoved(scaleChanged);
		physicsHandler?.MarkMoved(scaleChanged);
	}

	public void Dispose()
	{
		generalHandler = null;
		physicsHandler = null;
	}
}

public sealed class GeneralMovedHierarchyEventManager : MovedHierarchyEventManager<GeneralMovedHierarchyEventHandler, GeneralMovedHierarchyEventManager>
{
	public GeneralMovedHierarchyEventManager(World world) : base(world)
	{
	}

	protected override GeneralMovedHierarchyEventHandler CreateNew(Slot slot)
	{
		return new GeneralMovedHierarchyEventHandler(this, slot);
	}

	/// <summary>
	/// Reads the slot's back-reference, which the handler constructor sets.
	/// </summary>
	protected override GeneralMovedHierarchyEventHandler GetHandler(Slot slot)
	{
		return slot.movedHandlers?.generalHandler;
	}
}

public sealed class GeneralMovedHierarchyEventHandler : MovedHierarchyEventHandler<GeneralMovedHierarchyEventHandler, GeneralMovedHierarchyEventManager>
{
	public GeneralMovedHierarchyEventHandler(GeneralMovedHierarchyEventManager manager, Slot slot) : base(manager, slot)
	{
		if (slot.movedHandlers == null)
		{
			slot.movedHandlers = new SlotMovedEventManagers();
		}
		// Stored on the slot so GetHandler(slot) finds it directly; Destroy clears it unless the
		// slot itself is disposing.
		slot.movedHandlers.generalHandler = this;
	}

	protected override void RegisterMoved()
	{
		Manager.RegisterMoved(this);
	}

	protected override void Destroy(bool isSlotDisposing)
	{
		if (!isSlotDisposing)
		{
			Slot.movedHandlers.generalHandler = null;
		}
		base.Destroy(isSlotDisposing);
	}
}

public sealed class PhysicsMovedHierarchyEventManager : MovedHierarchyEventManager<PhysicsMovedHierarchyEventHandler, PhysicsMovedHierarchyEventManager>
{
	public PhysicsMovedHierarchyEventManager(World world) : base(world)
	{
	}

	protected override PhysicsMovedHierarchyEventHandler CreateNew(Slot slot)
	{
		return new PhysicsMovedHierarchyEventHandler(this, slot);
	}

	protected override PhysicsMovedHierarchyEventHandler GetHandler(Slot slot)
	{
		return slot.movedHandlers?.physicsHandler;
	}
}

public sealed class PhysicsMovedHierarchyEventHandler : MovedHierarchyEventHandler<PhysicsMovedHierarchyEventHandler, PhysicsMovedHierarchyEventManager>
{
	public PhysicsMovedHierarchyEventHandler(PhysicsMovedHierarchyEventManager manager, Slot slot) : base(manager, slot)
	{
		if (slot.movedHandlers == null)
		{
			slot.movedHandlers = new SlotMovedEventManagers();
		}
		slot.movedHandlers.physicsHandler = this;
	}

	protected override void RegisterMoved()
	{
		Manager.RegisterMoved(this);
	}

	protected override void Destroy(bool isSlotDisposing)
	{
		if (!isSlotDisposing)
		{
			Slot.movedHandlers.physicsHandler = null;
		}
		base.Destroy(isSlotDisposing);
	}
}

public abstract class MovedHierarchyEventManager<H, M> : SlotHierarchyEventManger<H, M>
	where H : MovedHierarchyEventHandler<H, M>
	where M : MovedHierarchyEventManager<H, M>
{
	private List<H> movedHandlers = new List<H>();

	public MovedHierarchyEventManager(World world) : base(world)
	{
	}

	protected abstract H GetHandler(Slot slot);

	/// <summary>
	/// Tries the slot's direct reference first, then the root. Otherwise it makes sure the parent's
	/// handler exists, creating the chain if allowed, before creating this one.
	/// </summary>
	public override H GetHandler(Slot slot, bool createIfDoesNotExist)
	{
		var handler = GetHandler(slot);
		if (handler != null) return handler;

		if (slot.IsRootSlot) return Root;

		if (GetHandler(slot.Parent, createIfDoesNotExist) == null)
		{
			return null;
		}

		if (createIfDoesNotExist)
		{
			return CreateNew(slot);
		}

		return null;
	}

	public override void HandlerRemoved(H handler)
	{

	}

	internal void RegisterMoved(H handler)
	{
		movedHandlers.Add(handler);
	}

	/// <summary>
	/// The count is taken before Sort, which orders handlers by Depth so ancestors send first. A
	/// descendant reached through an ancestor already has its dirty flags cleared, so it returns 0
	/// on its own turn. RemoveRange drops only that counted range, keeping handlers registered
	/// during callbacks for the next run.
	/// </summary>
	internal int RunMovedEvents()
	{
		int count = 0;
		int handlers = movedHandlers.Count;
		movedHandlers.Sort();
		for (int i = 0; i < handlers; i++)
		{

			count += movedHandlers[i].SendMovedEvent();
		}
		movedHandlers.RemoveRange(0, handlers);
		return count;
	}
}

public abstract class MovedHierarchyEventHandler<H, M> : SlotHierarchyEventHandler<H, M>, IComparable<H>
	where H : MovedHierarchyEventHandler<H, M>
	where M : MovedHierarchyEventManager<H, M>
{
	/// <summary>
	/// Bits 0-1 hold pending dirty state. Bits 2-3 record whether moved or scaled events are
	/// tracked here or below; shifting them right by EVENT_MASK_SHIFT lines them up with the dirty
	/// bits.
	/// </summary>
	private const byte MOVE_DIRTY_FLAG = 0b0000_0001;
	private const byte SCALE_DIRTY_FLAG = 0b0000_0010;
	private const byte ANY_DIRTY_FLAG = 0b0000_0011;

	private const int EVENT_MASK_SHIFT = 2;
	private const byte MOVED_EVENT = 0b0000_0100;
	private const byte SCALED_EVENT = 0b0000_1000;
	private const byte ANY_EVENT = 0b0000_1100;

	private byte _flags;

	protected abstract void RegisterMoved();

	public event SlotEvent SlotMoved
	{
		add
		{
			_slotMoved += value;
			// The first listener of this kind sets the tracking bit and pushes it up the parent
			// chain.
			if (!TracksMovedEvent)
			{
				_flags |= MOVED_EVENT;
				var parent = (MovedHierarchyEventHandler<H, M>)Parent;
				if (parent == null) return;
				parent.ChildEventsChanged(this);
			}
		}
		remove
		{
			if (_slotMoved == null) return;
			_slotMoved -= value;
			// If CheckRemove destroyed the handler, nothing is left to unflag; otherwise the bit
			// stays while any child still tracks moves.
			if (!CheckRemove() && _slotMoved == null)
			{
				TryUnflagMoved();
			}
		}
	}

	public event SlotEvent SlotScaled
	{
		add
		{
			_slotScaled += value;
			if (!TracksScaleEvent)
			{
				_flags |= SCALED_EVENT;
				var parent = (MovedHierarchyEventHandler<H, M>)Parent;
				if (parent == null) return;
				parent.ChildEventsChanged(this);
			}
		}
		remove
		{
			if (_slotScaled == null) return;
			_slotScaled -= value;
			if (!CheckRemove() && _slotScaled == null)
			{
				TryUnflagScaled();
			}
		}
	}

	private event SlotEvent _slotMoved;

	private event SlotEvent _slotScaled;

	public override bool HasListeners => _slotMoved != null || _slotScaled != null;
	public int Depth { get; private set; } = 0;
	public bool MoveDirty => (_flags & MOVE_DIRTY_FLAG) != 0;
	public bool ScaleDirty => (_flags & SCALE_DIRTY_FLAG) != 0;
	public byte DirtyFlags => (byte)(_flags & ANY_DIRTY_FLAG);
	public bool AnyDirty => DirtyFlags != 0;
	public bool TracksMovedEvent => (_flags & MOVED_EVENT) != 0;
	public bool TracksScaleEvent => (_flags & SCALED_EVENT) != 0;
	public byte Events => (byte)(_flags & ANY_EVENT);

	private void TryUnflagMoved()
	{
		for (int i = 0; i < _children.Count; i++)
		{
			var child = _children[i];
			if (child.TracksMovedEvent) return;
		}
		_flags &= unchecked((byte)~MOVED_EVENT);

		var parent = (MovedHierarchyEventHandler<H, M>)Parent;
		if (parent == null) return;
		parent.ChildEventsChanged(this);
	}

	private void TryUnflagScaled()
	{
		for (int i = 0; i < _children.Count; i++)
		{
			var child = _children[i];
			if (child.TracksScaleEvent) return;
		}
		_flags &= unchecked((byte)~SCALED_EVENT);

		var parent = (MovedHierarchyEventHandler<H, M>)Parent;
		if (parent == null) return;
		parent.ChildEventsChanged(this);
	}

	/// <summary>
	/// Registers with the manager only on the clean-to-dirty transition, so the handler is listed
	/// once until its flags are cleared.
	/// </summary>
	public void MarkMoved(bool scaleChanged)
	{
		if (!AnyDirty)
		{
			RegisterMoved();
		}

		_flags |= scaleChanged
			? (byte)(MOVE_DIRTY_FLAG | SCALE_DIRTY_FLAG)
			: MOVE_DIRTY_FLAG;
	}

	/// <summary>
	/// Keeps this handler's event bits equal to its own listeners OR all its children's bits. If
	/// the child lacks a bit this handler has, the bits are rebuilt from scratch; otherwise the
	/// child's bits are ORed in. Example: a parent that tracks moved only through child A, after A
	/// drops to 0, finds no listener and no child bits, clears moved and notifies its own parent.
	/// </summary>
	private void ChildEventsChanged(MovedHierarchyEventHandler<H, M> child)
	{
		byte childEvents = child.Events;
		if (childEvents == Events) return;

		bool movedChanged = TracksMovedEvent != child.TracksMovedEvent;
		bool scaleChanged = TracksScaleEvent != child.TracksScaleEvent;

		if ((movedChanged && TracksMovedEvent) || (scaleChanged && TracksScaleEvent))
		{
			byte all = (byte)((_slotMoved != null ? MOVED_EVENT : 0) | (_slotScaled != null ? SCALED_EVENT : 0));
			foreach (var item in _children)
			{
				all |= item.Events;
			}
			_flags = (byte)(_flags & unchecked((byte)~ANY_EVENT) | all);
		}
		else
		{
			_flags |= childEvents;
		}

		var parent = (MovedHierarchyEventHandler<H, M>)Parent;
		if (parent == null) return;
		parent.ChildEventsChanged(this);
	}

	/// <summary>
	/// Depth follows the new parent so batch sorting stays parent-first; every reparent marks both
	/// move and scale dirty.
	/// </summary>
	protected override void OnParentChanged()
	{
		if (Parent == null)
		{
			Depth = 0;
		}
		else
		{
			Depth = Parent.Depth + 1;

			if (Events != 0)
			{
				var parent = (MovedHierarchyEventHandler<H, M>)Parent;
				parent?.ChildEventsChanged(this);
			}
		}
		MarkMoved(true);
	}

	/// <summary>
	/// parentChangedMask carries the ancestor's dirty bits. Example: Events 0b0100 gives the mask
	/// 0b01, so dirty 0b11 becomes 0b01 and SlotMoved fires but SlotScaled does not. A mask of zero
	/// means no listeners in this subtree, so children are not visited.
	/// </summary>
	public int SendMovedEvent(byte parentChangedMask = 0)
	{
		var slot = Slot;
		if (slot == null) return 0;

		byte dirty = (byte)(DirtyFlags | parentChangedMask);
		if (dirty == 0)
		{
			return 0;
		}

		dirty &= (byte)(Events >> EVENT_MASK_SHIFT);
		if (dirty == 0)
		{
			slot.ClearTransformDirty();
			ClearDirtyFlags();
			return 0;
		}

		try
		{
			// SlotMoved fires for any remaining dirty bit, including scale-only changes.
			_slotMoved?.Invoke(slot);

			if ((dirty & SCALE_DIRTY_FLAG) != 0)
			{
				_slotScaled?.Invoke(slot);
			}

			slot.ClearTransformDirty();
		}
		catch (Exception e)
		{
			UniLog.Error($"Exception running Moved Event on\n{slot?.ParentHierarchyToString() ?? "NULL"}\n\n{DebugManager.PreprocessException(e)}", false);
		}

		ClearDirtyFlags();
		// Counts this handler plus every descendant that ran events.
		int amount = 1;
		for (int i = _children.Count - 1; i >= 0; i--)
		{
			amount += _children[i].SendMovedEvent(dirty);
		}
		return amount;
	}

	private void ClearDirtyFlags()
	{
		_flags &= unchecked((byte)~ANY_DIRTY_FLAG);
	}

	public MovedHierarchyEventHandler(M manager, Slot slot) : base(manager, slot)
	{
		MarkMoved(true);
	}

	protected override void Destroy(bool isSlotDisposing)
	{
		base.Destroy(isSlotDisposing);
	}

	/// <summary>
	/// The ordering used by RunMovedEvents' Sort.
	/// </summary>
	public int CompareTo(H other)
	{
		return Depth.CompareTo(other.Depth);
	}
}
