/*
 * Exposes a reference field on another component as a dynamic variable by relaying through a
 * SyncRef it does not own: reads return that field's target and writes go into it. With no relay
 * target, reads yield null and HasLocalValue is false, so the base class sees no local value to
 * offer.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicReference<T> : DynamicVariableBase<T> where T : class, IWorldElement
{
	public RelayRef<SyncRef<T>> TargetReference;

	public Sync<bool> OverrideOnLink;

	public override bool AlwaysOverrideOnLink => (bool)OverrideOnLink;

	public override bool IsWriteOnly => false;

	protected override T LocalValue
	{
		get
		{
			if (TargetReference.Target == null)
			{
				return null;
			}
			return TargetReference.Target.Target;
		}
		set
		{
			SyncRef<T> target = TargetReference.Target;
			// A write is skipped when there is no relay target or the target allows direct access
			// only. Otherwise the value passes through FilterWorldElement before it is stored.
			if (TargetReference.Target != null && !target.DirectAccessOnly)
			{
				TargetReference.Target.Target = value.FilterWorldElement();
			}
		}
	}

	protected override bool HasLocalValue => TargetReference.Target != null;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		TargetReference = new RelayRef<SyncRef<T>>();
		OverrideOnLink = new Sync<bool>();
	}

	// Indices 0 to 3 are the base members and 4 and 5 are this class's fields; any other index
	// throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => VariableName, 
			4 => TargetReference, 
			5 => OverrideOnLink, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicReference<T> __New()
	{
		return new DynamicReference<T>();
	}
}
