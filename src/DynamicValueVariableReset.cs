/*
 * Resets a dynamic variable to ResetValue; the base class supplies the reset behaviour, and this
 * type only provides the value used.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
[OldTypeName("FenrefenEngine.DynamicVariableReset", null)]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class DynamicValueVariableReset<T> : DynamicVariableResetBase<T>
{
	public readonly Sync<T> ResetValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override T ResetVariableValue => ResetValue.Value;
}
