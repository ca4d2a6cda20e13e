/*
 * Copies one field's value into a driven field on each change, and while WriteBack is on, a write
 * to the driven field is passed back to the source rather than being overwritten. The extension
 * methods attach and wire the component; the non-generic overload checks that the types match and
 * then calls the generic one through reflection.
 */
using System;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueCopy<T> : Component
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<T> Target;

	public readonly Sync<bool> WriteBack;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(delegate(IField<T> _, T value)
		{
			if (WriteBack.Value && Source.Target != null)
			{
				// A source that is a conflicting sync element whose DirectAccessOnly is not false
				// is left untouched, and the write is dropped.
				if (Source.Target is ConflictingSyncElement { DirectAccessOnly: not false })
				{
					return;
				}
				Source.Target.Value = value;
				// Both source and driven field take the value so they stay in step.
				Target.Target.Value = value;
			}
		});
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			Target.Target.Value = Source.Target.Value;
		}
	}
}
public static class ValueCopyExtensions
{
	public static ValueCopy<T> DriveFrom<T>(this IField<T> field, IField<T> source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true)
	{
		if (field == null)
		{
			return null;
		}
		ValueCopy<T> valueCopy;
		if (searchForDuplicate)
		{
			// With duplicate search, a ValueCopy on that slot that already drives this field is
			// reused instead of stacking a second driver on it.
			valueCopy = field.FindNearestParent<Slot>().GetComponentOrAttach<ValueCopy<T>>((ValueCopy<T> c) => c.Target.Target == field);
		}
		else
		{
			valueCopy = field.FindNearestParent<Slot>().AttachComponent<ValueCopy<T>>();
		}
		if (keepOriginalValue)
		{
			// Pushes the field's current value into the source first, so the first copy does not
			// replace it.
			source.Value = field.Value;
		}
		valueCopy.Target.Target = field;
		valueCopy.Source.Target = source;
		valueCopy.WriteBack.Value = writeBack;
		return valueCopy;
	}

	public static void DriveFrom(this IField field, IField source, bool writeBack = false, bool keepOriginalValue = false, bool searchForDuplicate = true)
	{
		Type targetType = field.ValueType;
		Type sourceType = source.ValueType;
		if (targetType != sourceType)
		{
			throw new Exception($"Target and source types must match! Source: {sourceType}, Target: {targetType}");
		}
		// Reads T from the field's IField<T> interface so the generic overload can be invoked with
		// that type argument.
		Type genericParameter = field.GetType().GetGenericArgumentsFromInterface(typeof(IField<>))[0];
		typeof(ValueCopyExtensions).GetGenericMethod("DriveFrom", BindingFlags.Static | BindingFlags.Public, new Type[1] { genericParameter }).Invoke(null, new object[5] { field, source, writeBack, keepOriginalValue, searchForDuplicate });
	}
}
