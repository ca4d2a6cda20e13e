/*
 * Drives Target with the entry of Values selected by Index. Writes to the driven field can flow
 * back into that entry when AllowWriteBack is set.
 */
using Elements.Core;
using System;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueMultiplexer<T> : Component, IValue<T>, IValue, IChangeable, IWorldElement
{
	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public readonly FieldDrive<T> Target;

	public readonly Sync<int> Index;

	public readonly SyncFieldList<T> Values;

	public readonly Sync<bool> AllowWriteBack;

	public T Value
	{
		get
		{
			if (Values.Count == 0)
			{
				return default(T)!;
			}
			// Index is wrapped into the list range with MathX.Repeat; an empty list yields
			// default(T).
			return Values[MathX.Repeat(Index.Value, Values.Count)];
		}
		set
		{
			SetField(null, value);
		}
	}

	public Type ValueType => typeof(T);

	protected override void OnAwake()
	{
		// Routes writes made to the driven field into SetField.
		Target.SetupValueSetHook(SetField);
	}

	private void SetField(IField<T>? field, T value)
	{
		// Writes are dropped when write-back is off or the list is empty.
		if (!AllowWriteBack || Values.Count <= 0)
		{
			return;
		}
		Sync<T> element = Values.GetElement(MathX.Repeat(Index.Value, Values.Count));
		// Elements marked DirectAccessOnly are left unchanged.
		if (!element.DirectAccessOnly)
		{
			element.Value = value;
		}
	}

	protected override void OnChanges()
	{
		if (Target.Target != null)
		{
			Target.Target.Value = Value;
		}
	}
}
