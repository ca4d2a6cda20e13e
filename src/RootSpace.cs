/*
 * Resolves which slot serves as a coordinate space, in priority order: another RootSpace it defers
 * to, then the slot in LocalSpace (or that slot's parent), then a fallback picked by Default.
 * While LocalSpace points at a slot, the component listens for that slot's parent changes and
 * reports them to its own parent through ChildChanged, since a new parent can change the resolved
 * space. Inspector buttons switch between global, own-slot and parent-slot space.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class RootSpace : SyncObject, ICustomInspector
{
	public enum DefaultSpace
	{
		WorldRoot,
		LocalUserSpace,
		LocalUserRoot,
		Null
	}

	public readonly SyncRef<Slot> LocalSpace;

	public readonly Sync<bool> UseParentSpace;

	public readonly Sync<DefaultSpace> Default;

	public readonly RelayRef<RootSpace> OverrideRootSpace;

	/// <summary>
	/// Set only while following an override, so a chain of overrides that loops back here throws
	/// instead of recursing forever.
	/// </summary>
	private bool _gettingSpace;

	private Slot _lastLocalSpace;

	public Slot Space
	{
		get
		{
			if (OverrideRootSpace.Target != null)
			{
				if (_gettingSpace)
				{
					throw new Exception("RootSpace override endless loop detected");
				}
				try
				{
					_gettingSpace = true;
					// Example: A overrides to B and B overrides to A; A sets its flag, B sets its
					// flag, the call returns to A, which finds its flag set and throws. The
					// finally block clears the flag even then.
					return OverrideRootSpace.Target.Space;
				}
				finally
				{
					_gettingSpace = false;
				}
			}
			if (LocalSpace.Target == null)
			{
				return Default.Value switch
				{
					DefaultSpace.WorldRoot => base.World.RootSlot, 
					DefaultSpace.LocalUserSpace => base.World.LocalUserSpace, 
					DefaultSpace.LocalUserRoot => base.World.LocalUser.Root?.Slot ?? base.World.RootSlot, 
					DefaultSpace.Null => null, 
					_ => base.World.RootSlot, 
				};
			}
			// A root slot has no parent, so the parent option is ignored for it.
			if (UseParentSpace.Value && !LocalSpace.Target.IsRootSlot)
			{
				return LocalSpace.Target.Parent;
			}
			return LocalSpace.Target;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		LocalSpace.OnTargetChange += LocalSpace_OnTargetChange;
	}

	protected override void OnDispose()
	{
		// Drops the handler so the tracked slot no longer calls into a disposed component.
		Unregister();
		base.OnDispose();
	}

	private void LocalSpace_OnTargetChange(SyncRef<Slot> reference)
	{
		// Detaches from the previously tracked slot first, so at most one slot is ever subscribed.
		Unregister();
		if (reference.Target != null)
		{
			reference.Target.ParentChanged += Target_ParentChanged;
			// Kept because reference.Target already names the new slot by the time a later change
			// arrives.
			_lastLocalSpace = reference.Target;
		}
	}

	private void Target_ParentChanged(Slot slot)
	{
		base.Parent?.ChildChanged(this);
	}

	private void Unregister()
	{
		if (_lastLocalSpace != null)
		{
			_lastLocalSpace.ParentChanged -= Target_ParentChanged;
			_lastLocalSpace = null;
		}
	}

	public void UseGlobalSpace()
	{
		LocalSpace.Target = null;
		UseParentSpace.Value = false;
	}

	public void UseLocalSpaceOf(Slot slot)
	{
		LocalSpace.Target = slot;
		UseParentSpace.Value = false;
	}

	public void UseLocalSpaceOfParent(Slot slot)
	{
		LocalSpace.Target = slot;
		UseParentSpace.Value = true;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Use Global Space", OnUseGlobalSpace);
		ui.Button("Use Local Space", OnUseLocalSpace);
		ui.Button("Use Parent Space", OnUseParentSpace);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnUseGlobalSpace(IButton button, ButtonEventData eventData)
	{
		UseGlobalSpace();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnUseLocalSpace(IButton button, ButtonEventData eventData)
	{
		UseLocalSpaceOf(base.Slot);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnUseParentSpace(IButton button, ButtonEventData eventData)
	{
		UseLocalSpaceOfParent(base.Slot);
	}
}
