/*
 * Stores a value of T in its own Sync field and publishes it as a dynamic variable that always has
 * a local value. IsValidGenericType limits T to the types Coder reports as engine primitives.
 * Reads return the field's value, and writes store into it unchanged.
 */
using System;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
[OldTypeName("FenrefenEngine.DynamicVariable", null)]
public class DynamicValueVariable<T> : DynamicVariableBase<T>
{
	public Sync<T> Value;

	public Sync<bool> OverrideOnLink;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public override bool AlwaysOverrideOnLink => OverrideOnLink.Value;

	protected override T LocalValue
	{
		get
		{
			return Value;
		}
		set
		{
			Value.Value = value;
		}
	}

	public override bool IsWriteOnly => false;

	protected override bool HasLocalValue => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Runs after the base awake, so each new instance starts with its value set to Coder's
		// default for T.
		Value.Value = Coder<T>.Default;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Value = new Sync<T>();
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

	public static DynamicValueVariable<T> __New()
	{
		return new DynamicValueVariable<T>();
	}
}
