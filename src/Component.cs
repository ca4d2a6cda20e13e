using System;

namespace FenrefenEngine;

/// <summary>
/// A component on a slot.
/// </summary>
public abstract partial class Component : ComponentBase<Component>, IComponent
{
	public Slot Slot => (Slot)Container;

	public bool IsUnderLocalUser => Slot.IsUnderLocalUser;

	/// <summary>
	/// Whether the component's slot is active in the hierarchy and the component is enabled.
	/// </summary>
	public bool IsActive => Enabled && Slot.IsActive;

	/// <summary>
	/// Registers this component under a key in its world, so others can find it by the key. A
	/// taken key is only replaced when its version is lower; when it can't be taken, false is
	/// returned, or with throwOnDuplicate an exception thrown.
	/// </summary>
	public bool AssignKey(string key, int version = 0, bool throwOnDuplicate = false)
	{
		if (World.RequestKey(this, key, version))
		{
			return true;
		}
		if (throwOnDuplicate)
		{
			throw new InvalidOperationException($"Key {key} is already held by {World.KeyOwner(key)}");
		}
		return false;
	}

	public bool HasKey(string key)
	{
		return World.KeyOwner(key) == this;
	}

	public void RemoveKey(string key)
	{
		if (HasKey(key))
		{
			World.RemoveKey(key);
		}
	}

	/// <summary>
	/// Called on the copy after its slot hierarchy was duplicated and all references were remapped.
	/// </summary>
	protected virtual void OnDuplicate()
	{
	}

	internal void RunDuplicate()
	{
		RunInContext(OnDuplicate);
	}

	/// <summary>
	/// Called when the component's slot hierarchy is about to be destroyed, before any of it is.
	/// </summary>
	protected virtual void OnPrepareDestroy()
	{
	}

	internal void RunPrepareDestroy()
	{
		RunInContext(OnPrepareDestroy);
	}

	/// <summary>
	/// The gizmo type shown for the component in the editor, if any.
	/// </summary>
	public virtual Type GizmoType => null;

	protected virtual void OnActivated()
	{
	}

	protected virtual void OnDeactivated()
	{
	}

	internal void RunActiveChanged(bool active)
	{
		RunInContext(active ? OnActivated : OnDeactivated);
	}

	protected override void OnDispose()
	{
		World?.RemoveKeysOf(this);
		base.OnDispose();
	}
}
