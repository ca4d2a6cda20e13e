/*
 * BuildUI makes three text fields and points their editing events at EditingChanged and
 * EditingFinished. OnChanges copies the member's Euler angles into fields not being edited, and
 * Write turns the fields back into a rotation, setting the member only if all three parse.
 */
namespace FenrefenEngine;

using System;
using System.Globalization;
using Elements.Core;
using UIX;

/// <summary>
/// Edits a floatQ member as its three Euler angles in degrees, side by side or (Vertical) one
/// under another.
/// </summary>
[Category(["Hidden"])]
public class QuaternionMemberEditor : MemberEditor
{
	public readonly Sync<bool> Vertical;

	protected readonly SyncRefList<TextEditor> _angleEditors;

	protected override void BuildUI(UIBuilder ui)
	{
		if (Vertical.Value)
		{
			ui.VerticalLayout(4f);
		}
		else
		{
			ui.HorizontalLayout(4f);
		}
		for (int i = 0; i < 3; i++)
		{
			// Editors are added in x, y, z order; OnChanges and Write read them by that position.
			TextField textField = ui.TextField(null, undo: false, null, parseRTF: false);
			TextEditor editor = textField.Editor.Target;
			_angleEditors.Add(editor);
			editor.EditingChanged.Target = EditingChanged;
			editor.EditingFinished.Target = EditingFinished;
		}
		ui.NestOut();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (!(GetMemberValue() is floatQ rotation))
		{
			return;
		}
		float3 angles = rotation.EulerAngles;
		for (int i = 0; i < _angleEditors.Count && i < 3; i++)
		{
			TextEditor editor = _angleEditors[i];
			// A field the user is typing in is left alone so the member's current value does not
			// overwrite the input.
			if (editor != null && !editor.IsEditing)
			{
				// Invariant culture and at most three decimals, so 12.34567 shows as 12.346; Write
				// parses with the same culture.
				editor.TargetString = angles[i].ToString("0.###", CultureInfo.InvariantCulture);
			}
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	public void EditingChanged(TextEditor editor)
	{
		if (Continuous.Value)
		{
			Write();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	public void EditingFinished(TextEditor editor)
	{
		Write();
		MarkChangeDirty();
	}

	/// <summary>
	/// Writes the rotation of the three angles when all of them parse.
	/// </summary>
	private void Write()
	{
		float3 angles = float3.Zero;
		for (int i = 0; i < 3; i++)
		{
			// One missing, empty or unparsable field aborts the whole write and leaves the member
			// unchanged.
			if (i >= _angleEditors.Count || _angleEditors[i] == null || !float.TryParse(_angleEditors[i].TargetString, NumberStyles.Float, CultureInfo.InvariantCulture, out float angle))
			{
				return;
			}
			angles = angles.SetComponent(angle, i);
		}
		SetMemberValue(floatQ.Euler(in angles));
	}
}
