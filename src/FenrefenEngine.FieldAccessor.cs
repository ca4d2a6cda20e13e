/*
 * Base for field accessors, holding a field's name, type, depth and continuous flag. The
 * constructor sets them once; the private setters keep outside code from changing them.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

public abstract class FieldAccessor
{
	public string FieldName { get; private set; }

	public Type FieldType { get; private set; }

	public int Depth { get; private set; }

	public bool Continuous { get; private set; }

	public FieldAccessor(string fieldName = null, Type fieldType = null, int depth = 0, bool continuous = true)
	{
		FieldName = fieldName;
		FieldType = fieldType;
		Depth = depth;
		Continuous = continuous;
	}
}
