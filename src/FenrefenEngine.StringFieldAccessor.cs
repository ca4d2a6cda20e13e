/*
 * Pairs a string getter and setter with the base field description. Both delegates are readonly
 * and stored exactly as passed.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

public class StringFieldAccessor : FieldAccessor
{
	public readonly FieldSetter<string> SetField;

	public readonly FieldGetter<string> GetField;

	public StringFieldAccessor(FieldGetter<string> getter, FieldSetter<string> setter, string fieldName = null, Type fieldType = null, int depth = 0, bool continuous = true)
		: base(fieldName, fieldType, depth, continuous)
	{
		GetField = getter;
		SetField = setter;
	}
}
