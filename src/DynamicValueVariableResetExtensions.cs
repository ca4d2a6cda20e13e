using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class DynamicValueVariableResetExtensions
{
	/// <summary>
	/// Attaches a reset component to the field's nearest parent slot and names the variable. It
	/// takes the field's value at call time as the reset value and copies the load, duplicate and
	/// paste flags, which all default to on.
	/// </summary>
	public static DynamicValueVariableReset<T> SetupDynamicVariableReset<T>(this IField<T> field, string variable, bool onLoad = true, bool onPaste = true, bool onDuplicate = true)
	{
		DynamicValueVariableReset<T> dynamicValueVariableReset = field.FindNearestParent<Slot>().AttachComponent<DynamicValueVariableReset<T>>();
		dynamicValueVariableReset.VariableName.Value = variable;
		dynamicValueVariableReset.ResetValue.Value = field.Value;
		dynamicValueVariableReset.ResetOnLoad.Value = onLoad;
		dynamicValueVariableReset.ResetOnDuplicate.Value = onDuplicate;
		dynamicValueVariableReset.ResetOnPaste.Value = onPaste;
		return dynamicValueVariableReset;
	}
}
