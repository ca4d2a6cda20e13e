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
		object[] array = new object[Sources.Count];
		IField<string> target = Text.Target;
		for (int i = 0; i < array.Length; i++)
		{
			IField field = Sources[i];
			// Null entries and the driven Text field stay null in the arguments, so the output
			// never reads itself.
			if (field != null && field != target)
			{
				array[i] = field.BoxedValue;
				Type type = array[i]?.GetType();
				// Enum values are formatted by name.
				if (type != null && type.IsEnum)
				{
					array[i] = Enums.GetName(type, array[i]);
				}
			}
		}
		string value = null;
		// A bad format string or a null Format yields null text instead of throwing.
		try
		{
			if (Format.Value != null)
			{
				value = string.Format(Format.Value, array);
			}
		}
		catch
		{
		}
		target.Value = value;
	}
}
