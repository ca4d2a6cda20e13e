/*
 * Attaches a driver to the field's nearest parent slot, sets the variable name to read, points the
 * driver at the field and returns the driver.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class DynamicValueVariableDriverExtensions
{
	public static DynamicValueVariableDriver<T> DriveFromVariable<T>(this IField<T> field, string variable)
	{
		DynamicValueVariableDriver<T> dynamicValueVariableDriver = field.FindNearestParent<Slot>().AttachComponent<DynamicValueVariableDriver<T>>();
		dynamicValueVariableDriver.VariableName.Value = variable;
		dynamicValueVariableDriver.Target.Target = field;
		return dynamicValueVariableDriver;
	}
}
