/*
 * Drives a text field with a virtual key's label, choosing main or shifted names from the key's
 * modifier mode and the keyboard's shift state and adding the other name as a small grey hint.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Userspace/Virtual Keyboard")]
public class VirtualKeyTextDrive : Component
{
	public readonly RelayRef<VirtualKey> Key;
	public readonly FieldDrive<string> Text;

	protected override void OnAttach()
	{
		base.OnAttach();
		Key.Target = Slot.GetComponent<VirtualKey>();
	}

	protected override void OnChanges()
	{
		if (Key.Target?.Keyboard.Target == null)
		{
			return;
		}
		if (Text.Target == null)
		{
			return;
		}
		VirtualKey key = Key.Target;
		VirtualKeyboard keyboard = key.Keyboard.Target;
		string mainKeyName;
		string shiftKeyName;
		if (key.UseModifier)
		{
			mainKeyName = key.ModifiedAppendString.Value;
			shiftKeyName = null;
		}
		else if (keyboard.ShiftActive.Value)
		{
			mainKeyName = key.ShiftKeyName;
			// With shift on the names swap: the shifted character is shown large and the plain one
			// becomes the hint.
			shiftKeyName = key.MainKeyName;
		}
		else
		{
			mainKeyName = key.MainKeyName;
			shiftKeyName = key.ShiftKeyName;
		}
		// Drops a hint that differs only by case, e.g. "a" and "A" show just one letter.
		if (shiftKeyName != null && mainKeyName.ToLower() == shiftKeyName.ToLower())
		{
			shiftKeyName = null;
		}
		if (shiftKeyName == null)
		{
			Text.Target.Value = mainKeyName;
		}
		else
		{
			// E.g. main "1", shift "!" gives "1" followed by a half-size translucent "!".
			Text.Target.Value = mainKeyName + "<size=50%><color=#0007>" + shiftKeyName + "</color></size>";
		}
	}
}
