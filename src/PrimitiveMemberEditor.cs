namespace FenrefenEngine;

using System;
using System.Globalization;
using Elements.Core;
using UIX;

/// <summary>
/// Edits a primitive member as text: the field shows the member (through Format when set) while
/// not edited, and a finished edit that parses as the member's type is written back.
/// </summary>
[Category(["Hidden"])]
public class PrimitiveMemberEditor : MemberEditor
{
	public readonly Sync<string> Format;

	protected readonly SyncRef<TextEditor> _textEditor;

	protected readonly SyncRef<Button> _button;

	protected override void BuildUI(UIBuilder ui)
	{
		TextField textField = ui.TextField(null, undo: false, null, parseRTF: false);
		TextEditor editor = textField.Editor.Target;
		_textEditor.Target = editor;
		editor.EditingChanged.Target = EditingChanged;
		editor.EditingFinished.Target = EditingFinished;
		_button.Target = textField.Slot.GetComponent<Button>();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		TextEditor editor = _textEditor.Target;
		if (editor == null || editor.IsEditing)
		{
			return;
		}
		object value = GetMemberValue();
		editor.TargetString = FormatValue(value);
		_button.Target?.SetColors(FieldColor);
	}

	private string FormatValue(object value)
	{
		if (value == null)
		{
			return NULL_STRING;
		}
		if (!string.IsNullOrEmpty(Format.Value) && value is IFormattable formattable)
		{
			return formattable.ToString(Format.Value, CultureInfo.InvariantCulture);
		}
		return value.ToString();
	}

	[SyncMethod(typeof(Delegate), null)]
	public void EditingChanged(TextEditor editor)
	{
		if (Continuous.Value)
		{
			TryWrite(editor.TargetString);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	public void EditingFinished(TextEditor editor)
	{
		TryWrite(editor.TargetString);
		MarkChangeDirty();
	}

	/// <summary>
	/// Parses the text as the member's type; text that does not parse changes nothing.
	/// </summary>
	private void TryWrite(string text)
	{
		// The member's type is that of its current value; an empty member reads the field's type.
		Type type = GetMemberValue()?.GetType() ?? _target.Target?.ValueType;
		if (type == null)
		{
			return;
		}
		if (type == typeof(string))
		{
			SetMemberValue(text);
			return;
		}
		object[] args = new object[2] { text, null };
		Type parseType = Nullable.GetUnderlyingType(type) ?? type;
		if ((bool)typeof(Coder<>).MakeGenericType(parseType).GetMethod("TryParse").Invoke(null, args))
		{
			SetMemberValue(args[1]);
		}
	}
}
