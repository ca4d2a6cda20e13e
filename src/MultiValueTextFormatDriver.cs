/*
 * Builds a string from the current values of the Sources fields using string.Format with the
 * Format pattern, and drives Text with the result. It recomputes on every change to the component.
 */
using System;
using EnumsNET;
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class MultiValueTextFormatDriver : Component
{
	public readonly SyncRelayList<IField> Sources;

	public readonly Sync<string> Format;

	public readonly FieldDrive<string> Text;

	protected override void OnChanges()
	{
		if (!Text.IsLinkValid)
		{
			return;
		}
		object[] formatArgs = new object[Sources.Count];
		IField<string> target = Text.Target;
		for (int i = 0; i < formatArgs.Length; i++)
		{
			IField field = Sources[i];
			// Null entries, and a source that is the driven field itself, stay null arguments, so
			// the output is never fed back into its own format.
			if (field != null && field != target)
			{
				formatArgs[i] = field.BoxedValue;
				Type type = formatArgs[i]?.GetType();
				// Enum values are replaced by their member name instead of their default
				// formatting.
				if (type != null && type.IsEnum)
				{
					formatArgs[i] = Enums.GetName(type, formatArgs[i]);
				}
			}
		}
		string value = null;
		// A null Format, or a pattern that throws (for example, {3} with only two sources), leaves
		// the driven text null rather than propagating the error.
		try
		{
			if (Format.Value != null)
			{
				value = string.Format(Format.Value, formatArgs);
			}
		}
		catch
		{
		}
		target.Value = value;
	}
}
