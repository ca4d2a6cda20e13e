/*
 * Attaches a DynamicReference to the slot nearest above the given SyncRef, binds it to the
 * variable name and that reference, and can also add a reset component. With forceCurrentValue, it
 * pushes the reference's current target into the named variable's manager in the nearest enclosing
 * DynamicVariableSpace. If no space or no manager for that name exists, it returns without
 * pushing.
 */
using System;

namespace FenrefenEngine;

public static class DynamicReferenceExtensions
{
	public static DynamicReference<T> SyncWithVariable<T>(this SyncRef<T> reference, string variable, bool setupReset = false, bool forceCurrentValue = false) where T : class, IWorldElement
	{
		Slot parent = reference.FindNearestParent<Slot>(null);
		DynamicReference<T> dynamicReference = parent.AttachComponent<DynamicReference<T>>(true, null);
		dynamicReference.VariableName.Value = variable;
		dynamicReference.TargetReference.Target = reference;
		if (setupReset)
		{
			DynamicReferenceVariableResetExtensions.SetupDynamicVariableReset(reference, variable, true, true, true);
		}
		if (forceCurrentValue)
		{
			DynamicVariableSpace space = parent.GetComponentInParents<DynamicVariableSpace>(null, true, false);
			if (space == null)
			{
				return dynamicReference;
			}
			DynamicVariableSpace.ValueManager<T> manager = space.GetManager<T>(variable, false);
			if (manager == null)
			{
				return dynamicReference;
			}
			manager.SetValue(reference.Target);
		}
		return dynamicReference;
	}
}
