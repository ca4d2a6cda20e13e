/*
 * Stores a Type in its own SyncType and publishes it as a dynamic variable. HasLocalValue is
 * always true, and reads and writes go straight to that field with no filtering. OverrideOnLink
 * feeds AlwaysOverrideOnLink, and sync indices 4 and 5 hold the stored value and that flag.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicTypeVariable : DynamicVariableBase<Type>
{
	public SyncType Value;

	public Sync<bool> OverrideOnLink;

	public override bool AlwaysOverrideOnLink => OverrideOnLink.Value;

	protected override Type LocalValue
	{
		get
		{
			return Value.Value;
		}
		set
		{
			Value.Value = value;
		}
	}

	public override bool IsWriteOnly => false;

	protected override bool HasLocalValue => true;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Value = new SyncType();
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
			4 => Value, 
			5 => OverrideOnLink, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicTypeVariable __New()
	{
		return new DynamicTypeVariable();
	}
}
