/*
 * Relays a SyncType field on another component as a Type-valued dynamic variable, reading and
 * writing that field's Value through a RelayRef. With no relay target, the getter yields null and
 * HasLocalValue is false. OverrideOnLink feeds AlwaysOverrideOnLink directly.
 */
using System;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class DynamicTypeField : DynamicVariableBase<Type>
{
	public RelayRef<SyncType> TargetField;

	public Sync<bool> OverrideOnLink;

	public override bool AlwaysOverrideOnLink => (bool)OverrideOnLink;

	public override bool IsWriteOnly => false;

	protected override Type LocalValue
	{
		get
		{
			if (TargetField.Target == null)
			{
				return null;
			}
			return TargetField.Target.Value;
		}
		set
		{
			SyncType target = TargetField.Target;
			// Unlike the reference relay, a write here also needs the field to report CanWrite. A
			// field that cannot be written, or that allows direct access only, silently keeps its
			// value.
			if (target != null && target.CanWrite && !target.DirectAccessOnly)
			{
				TargetField.Target.Value = value;
			}
		}
	}

	protected override bool HasLocalValue => TargetField.Target != null;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		TargetField = new RelayRef<SyncType>();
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
			4 => TargetField, 
			5 => OverrideOnLink, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicTypeField __New()
	{
		return new DynamicTypeField();
	}
}
