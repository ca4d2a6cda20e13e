/*
 * Attaches a DynamicReferenceVariableReset near the given SyncRef, sets its variable name, and
 * stores the SyncRef's target at call time as the reset value, so later changes to the reference
 * do not change it. The parameters come in the order load, paste, duplicate, and each is assigned
 * to its matching flag by name.
 */
using System;

namespace FenrefenEngine;

public static class DynamicReferenceVariableResetExtensions
{
	public static DynamicReferenceVariableReset<T> SetupDynamicVariableReset<T>(this SyncRef<T> reference, string variable, bool onLoad = true, bool onPaste = true, bool onDuplicate = true) where T : class, IWorldElement
	{
		DynamicReferenceVariableReset<T> dynamicReferenceVariableReset = reference.FindNearestParent<Slot>(null).AttachComponent<DynamicReferenceVariableReset<T>>(true, null);
		dynamicReferenceVariableReset.VariableName.Value = variable;
		dynamicReferenceVariableReset.ResetTarget.Target = reference.Target;
		dynamicReferenceVariableReset.ResetOnLoad.Value = onLoad;
		dynamicReferenceVariableReset.ResetOnDuplicate.Value = onDuplicate;
		dynamicReferenceVariableReset.ResetOnPaste.Value = onPaste;
		return dynamicReferenceVariableReset;
	}
}
