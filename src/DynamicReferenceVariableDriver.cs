/*
 * Drives a reference field from a dynamic variable and never supplies a value itself: it is
 * write-only, has no local value, and its getter returns null. Values written from the variable
 * are queued through RunInUpdateScope using a delegate cached in OnAwake and cleared in OnDispose.
 * OnChanges reapplies the handler's last value when linking changes or when either field changed.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicReferenceVariableDriver<T> : DynamicVariableBase<T> where T : class, IWorldElement
{
	public RefDrive<T> Target;

	public SyncRef<T> DefaultTarget;

	private Action<T> _updateTargetReference;

	protected override bool HasLocalValue => false;

	public override bool AlwaysOverrideOnLink => false;

	public override bool IsWriteOnly => true;

	protected override T LocalValue
	{
		get
		{
			return null;
		}
		set
		{
			this.RunInUpdateScope(_updateTargetReference, value.FilterWorldElement());
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		_updateTargetReference = UpdateTargetReference;
	}

	protected override void OnChanges()
	{
		if (UpdateLinking() || Target.WasChanged || DefaultTarget.WasChanged)
		{
			UpdateTargetReference(handler.LastValue);
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		_updateTargetReference = null;
	}

	private void UpdateTargetReference(T value)
	{
		// With no variable bound, DefaultTarget is written in place of the value that was passed
		// in.
		if (!handler.HasVariable)
		{
			value = DefaultTarget.Target;
		}
		if (Target.Target != null)
		{
			Target.Target.Target = value;
		}
		// Clearing both change flags after applying stops OnChanges from reapplying the same value
		// on its next pass.
		Target.WasChanged = false;
		DefaultTarget.WasChanged = false;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new RefDrive<T>();
		DefaultTarget = new SyncRef<T>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => VariableName, 
			4 => Target, 
			5 => DefaultTarget, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicReferenceVariableDriver<T> __New()
	{
		return new DynamicReferenceVariableDriver<T>();
	}
}
