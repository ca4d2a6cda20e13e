using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The root of a virtual keyboard: its keys (VirtualKey and the modifier keys under it) type into
/// the input interface, as if typed on a keyboard. Shift applies to the next key press only,
/// unless it is held (locked).
/// </summary>
[Category("Userspace/Virtual Keyboard")]
public class VirtualKeyboard : Component
{
	public readonly Sync<bool> ShiftActive;

	public readonly Sync<bool> HoldShift;

	/// <summary>
	/// Runs when the keyboard's close key is pressed.
	/// </summary>
	public event Action<VirtualKeyboard> LocalHideRequested;

	/// <summary>
	/// After a key typed with a shift that isn't held, shift turns off.
	/// </summary>
	public void KeyPressed(VirtualKey key)
	{
		if (ShiftActive.Value && !HoldShift.Value && !key.IgnoreShift.Value)
		{
			ShiftActive.Value = false;
		}
	}

	/// <summary>
	/// The close key: listeners are told, and without listeners the keyboard's slot deactivates.
	/// </summary>
	public void HidePressed()
	{
		ShiftActive.Value = false;
		HoldShift.Value = false;
		if (LocalHideRequested != null)
		{
			LocalHideRequested(this);
		}
		else
		{
			Slot.ActiveSelf = false;
		}
	}
}
