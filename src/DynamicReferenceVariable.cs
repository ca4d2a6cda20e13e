/*
 * Holds a reference in its own SyncRef and publishes it as a dynamic variable, unlike the relay
 * form that points at another component's field. Because the reference is owned here,
 * HasLocalValue is always true and a read returns the stored target even when it is null. Every
 * write passes through FilterWorldElement before it is stored.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicReferenceVariable<T> : DynamicVariableBase<T> where T : class, IWorldElement
{
	public SyncRef<T> Reference;

	public Sync<bool> OverrideOnLink;

	public override bool AlwaysOverrideOnLink => OverrideOnLink.Value;

	protected override T LocalValue
	{
		get
		{
			return Reference.Target;
		}
		set
		{
			Reference.Target = value.FilterWorldElement();
		}
	}

	public override bool IsWriteOnly => false;

	protected override bool HasLocalValue => true;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Reference = new SyncRef<T>();
		OverrideOnLink = new Sync<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => VariableName, 
			4 => Reference, 
			5 => OverrideOnLink, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicReferenceVariable<T> __New()
	{
		return new DynamicReferenceVariable<T>();
	}
}
