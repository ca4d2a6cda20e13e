/*
 * Drives a target field from a linked dynamic variable while storing no value of its own. Writes
 * that reach LocalValue are forwarded to the target inside an update scope, and OnChanges pushes
 * the handler's last value again when linking, the target or DefaultValue changes. While no
 * readable variable is linked, DefaultValue is written instead.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
[OldTypeName("FenrefenEngine.DynamicVariableDriver", null)]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class DynamicValueVariableDriver<T> : DynamicVariableBase<T>
{
	public readonly FieldDrive<T> Target;

	public readonly Sync<T> DefaultValue;

	private Action<T> _updateTargetField;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override bool HasLocalValue => false;

	public override bool AlwaysOverrideOnLink => false;

	public override bool IsWriteOnly => true;

	protected override T LocalValue
	{
		get
		{
			return default(T);
		}
		set
		{
			RunInUpdateScope(_updateTargetField, value);
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		DefaultValue.Value = Coder<T>.Default;
		_updateTargetField = UpdateTargetField;
	}

	protected override void OnChanges()
	{
		// UpdateLinking is evaluated first, so a relink alone is enough to refresh the target.
		if (UpdateLinking() || Target.WasChanged || DefaultValue.WasChanged)
		{
			UpdateTargetField(handler.LastValue);
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		_updateTargetField = null;
	}

	private void UpdateTargetField(T value)
	{
		if (!handler.HasVariable)
		{
			value = DefaultValue.Value;
		}
		if (Target.Target != null)
		{
			Target.Target.Value = value;
		}
		// Both flags are cleared after every push, so the next OnChanges does not fire again for
		// the same edit.
		Target.WasChanged = false;
		DefaultValue.WasChanged = false;
	}
}
