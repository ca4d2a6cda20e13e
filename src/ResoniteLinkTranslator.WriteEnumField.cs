/*
 * Parses an enum name from a ResoniteLink field into an engine field of enum or nullable-enum
 * type, returning false for other types so other writers can try.
 */
using System;
using Elements.Core;
using EnumsNET;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
	private bool TryWriteEnumField(ResoniteLink.Field linkField, IField field)
	{
		Type type = field.ValueType;
		bool isNullable = type.IsNullable();
		if (isNullable)
		{
			type = Nullable.GetUnderlyingType(type);
		}
		if (!type.IsEnum)
		{
			return false;
		}
		// The cast must match the field's nullability; a mismatched link field throws.
		string enumName = (isNullable ? ((ResoniteLink.Field_Nullable_Enum)linkField).Value : ((ResoniteLink.Field_Enum)linkField).Value);
		if (string.IsNullOrEmpty(enumName))
		{
			if (!isNullable)
			{
				throw new InvalidOperationException("Enum value cannot be empty");
			}
			// An empty name clears only nullable fields.
			field.BoxedValue = null;
		}
		else
		{
			field.BoxedValue = Enums.Parse(type, enumName);
		}
		return true;
	}
}
