/*
 * Writes TrueValue or FalseValue into a driven field of an engine-primitive type, depending on
 * State, and recomputes on every change.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class BooleanValueDriver<T> : Component
{
	public readonly Sync<bool> State;

	public readonly FieldDrive<T> TargetField;

	public readonly Sync<T> FalseValue;

	public readonly Sync<T> TrueValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Both outputs start at the type's default, so a fresh driver writes that default whatever
		// State is until the values are set.
		FalseValue.Value = Coder<T>.Default;
		TrueValue.Value = Coder<T>.Default;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (TargetField.IsLinkValid)
		{
			TargetField.Target.Value = (State.Value ? TrueValue : FalseValue);
		}
	}
}
