/*
 * Formats the value of the Source field with the Format string and drives the Text field with the
 * result.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueTextFormatDriver<T> : Component
{
	// Formatted strings of this length or longer are not written.
	public const int MAX_LENGTH = 262144;

	public readonly RelayRef<IField<T>> Source;

	public readonly Sync<string> Format;

	public readonly FieldDrive<string> Text;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnChanges()
	{
		if (!Text.IsLinkValid)
		{
			return;
		}
		// Without a source, default(T) is formatted.
		T value = default(T);
		if (Source.Target != null)
		{
			value = Source.Target.Value;
		}
		// A null format or a format exception leaves text null, and that null is written.
		string text = null;
		try
		{
			if (Format.Value != null)
			{
				text = string.Format(Format.Value, value);
			}
		}
		catch
		{
		}
		// If Text drives the very field used as Source, it is set to null instead of a formatted
		// value.
		if ((object)Text.Target != (object)Source.Target)
		{
			if (text == null || text.Length < MAX_LENGTH)
			{
				Text.Target.Value = text;
			}
		}
		else
		{
			Text.Target.Value = null;
		}
	}
}
