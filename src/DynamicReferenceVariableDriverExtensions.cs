/*
 * Attaches a DynamicReferenceVariableDriver to the slot nearest above the given SyncRef, sets its
 * variable name and points its drive at that reference, so from then on the variable's value
 * drives the reference.
 */
using System;

namespace FenrefenEngine;

public static class DynamicReferenceVariableDriverExtensions
{
	public static DynamicReferenceVariableDriver<T> DriveFromVariable<T>(this SyncRef<T> reference, string variable) where T : class, IWorldElement
	{
		DynamicReferenceVariableDriver<T> dynamicReferenceVariableDriver = reference.FindNearestParent<Slot>(null).AttachComponent<DynamicReferenceVariableDriver<T>>(true, null);
		dynamicReferenceVariableDriver.VariableName.Value = variable;
		dynamicReferenceVariableDriver.Target.Target = reference;
		return dynamicReferenceVariableDriver;
	}
}
