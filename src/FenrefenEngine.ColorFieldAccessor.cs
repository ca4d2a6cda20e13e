/*
 * Pairs a getter and a setter for a `color` field with the base field description and two flags,
 * Alpha (default true) and HDR (default false); the constructor is the only code shown that sets
 * them.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

public class ColorFieldAccessor : FieldAccessor
{
	public readonly FieldSetter<color> SetField;

	public readonly FieldGetter<color> GetField;

	public bool Alpha { get; private set; }

	public bool HDR { get; private set; }

	public ColorFieldAccessor(FieldGetter<color> getter, FieldSetter<color> setter, bool alpha = true, bool hdr = false, string fieldName = null, Type fieldType = null, int depth = 0, bool continuous = true)
		: base(fieldName, fieldType, depth, continuous)
	{
		Alpha = alpha;
		HDR = hdr;
		GetField = getter;
		SetField = setter;
	}
}
