/*
 * Keeps a sparse tree of handlers that mirrors the slot hierarchy, rooted at a handler for the
 * world root that the manager creates up front. Each handler follows its slot's ParentChanged and
 * Disposing events and moves itself between parent handlers. It destroys itself once it has no
 * listeners and no children, which can prune empty ancestors in turn.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Text;

namespace FenrefenEngine;

public abstract class SlotHierarchyEventManger<H, M>
	where H : SlotHierarchyEventHandler<H, M>
	where M : SlotHierarchyEventManger<H, M>
{
	public Engine Engine => World?.Engine;
	public World World { get; private set; }
	public H Root { get; private set; } = null;

	public SlotHierarchyEventManger(World world)
	{
		World = world;
		Root = CreateNew(world.RootSlot);
	}

	/// <summary>
	/// Recurses up to the root; with createIfDoesNotExist false, a missing ancestor returns null
	/// without creating anything.
	/// </summary>
	public virtual H GetHandler(Slot slot, bool createIfDoesNotExist)
	{
		if (slot.IsRootSlot) return Root;

		var parent = GetHandler(slot.Parent, createIfDoesNotExist);
		if (parent == null)
		{
			return null;
		}

		var handler = parent.TryGetChildHandler(slot);
		if (handler == null & createIfDoesNotExist)
		{
			handler = CreateNew(slot);
		}

		return handler;
	}

	protected abstract H CreateNew(Slot slot);
	public abstract void HandlerRemoved(H handler);
}

public abstract class SlotHierarchyEventHandler<H, M>
	where H : SlotHierarchyEventHandler<H, M>
	where M : SlotHierarchyEventManger<H, M>
{
	public Slot Slot { get; private set; }
	public M Manager { get; private set; }
	public H Parent { get; private set; } = null;
	public int ChildrenCount => _children.Count;
	public H this[int index] => _children[index];
	protected SlimList<H> _children = new SlimList<H>();
	public abstract bool HasListeners { get; }

	public SlotHierarchyEventHandler(M manager, Slot slot)
	{
		Slot = slot;
		Manager = manager;
		Slot.ParentChanged += Slot_ParentChanged;
		Slot.Disposing += Slot_Disposing;
		if (!slot.IsRootSlot)
		{
			// Attaches to the parent handler at construction, creating any missing ancestors.
			Slot_ParentChanged(Slot);
		}
	}

	protected virtual void OnParentChanged() { }

	private void Slot_Disposing(Worker obj)
	{
		Destroy(true);
	}

	private void Slot_ParentChanged(Slot slot)
	{
		var oldParent = Parent;
		var newParentSlot = slot.Parent;
		var newParent = Manager.GetHandler(newParentSlot, true);
		// Registering with the new parent before leaving the old one means that, when both are the
		// same handler, it never sees an empty child list and destroys itself in CheckRemove.
		newParent.RegisterChild((H)this);
		Parent = newParent;
		oldParent?.UnregisterChild((H)this);
		OnParentChanged();
	}

	public H TryGetChildHandler(Slot childSlot)
	{
		foreach (var child in _children)
		{
			if (child.Slot == childSlot) return child;
		}
		return null;
	}

	private void RegisterChild(H handler)
	{
		_children.Add(handler);
	}

	private void UnregisterChild(H handler)
	{
		if (_children.Remove(handler))
		{
			CheckRemove();
		}
	}

	/// <summary>
	/// Returns true when the handler was destroyed; the root is never removed here.
	/// </summary>
	protected bool CheckRemove()
	{
		if (!HasListeners && _children.Count == 0 && !Slot.IsRootSlot)
		{
			Destroy(false);
			return true;
		}
		return false;
	}

	protected virtual void Destroy(bool isSlotDisposing)
	{
		Parent?.UnregisterChild((H)this);
		Manager.HandlerRemoved((H)this);
		// When the slot is disposing, its events are left subscribed.
		if (!isSlotDisposing)
		{
			Slot.ParentChanged -= Slot_ParentChanged;
			Slot.Disposing -= Slot_Disposing;
		}
		Slot = null;
		Manager = null;
		Parent = null;
		_children.Clear();
	}

	public override string ToString()
	{
		return $"EventHandler for {Slot?.Name} ({Slot?.ReferenceID})";
	}

	/// <summary>
	/// Writes one line per handler, prefixed with one dash per depth level.
	/// </summary>
	public string HierarchyToString()
	{
		var builder = Pool.BorrowStringBuilder();
		DebugToString(0, builder);
		string result = builder.ToString();
		Pool.Return(ref builder);
		return result;
	}

	private void DebugToString(int indentLevel, StringBuilder str)
	{
		for (int i = 0; i < indentLevel; i++)
		{
			str.Append("-");
		}
		str.AppendLine($"{Slot?.Name} ({Slot?.ReferenceID})");

		foreach (var child in _children)
		{
			child.DebugToString(indentLevel + 1, str);
		}
	}
}
