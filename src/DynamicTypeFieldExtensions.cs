/*
 * Attaches a DynamicTypeField next to a SyncType and binds it to the variable name. It can also
 * add a reset through the value-variable reset helper, typed as Type. With forceCurrentValue, the
 * field's current Type is pushed into the manager of the nearest enclosing DynamicVariableSpace; a
 * missing space or manager ends the call without pushing.
 */
using System;
using Renderite.Shared;

namespace FenrefenEngine;

public static class DynamicTypeFieldExtensions
{
	public static DynamicTypeField SyncWithVariable(this SyncType field, string variable, bool setupReset = false, bool forceCurrentValue = false)
	{
		Slot parent = field.FindNearestParent<Slot>(null);
		DynamicTypeField dynamicTypeField = parent.AttachComponent<DynamicTypeField>(true, null);
		dynamicTypeField.VariableName.Value = variable;
		dynamicTypeField.TargetField.Target = field;
		if (setupReset)
		{
			DynamicValueVariableResetExtensions.SetupDynamicVariableReset<Type>(field, variable, true, true, true);
		}
		if (forceCurrentValue)
		{
			DynamicVariableSpace space = parent.GetComponentInParents<DynamicVariableSpace>(null, true, false);
			if (space == null)
			{
				return dynamicTypeField;
			}
			DynamicVariableSpace.ValueManager<Type> manager = space.GetManager<Type>(variable, false);
			if (manager == null)
			{
				return dynamicTypeField;
			}
			manager.SetValue(field.Value);
		}
		return dynamicTypeField;
	}
}
