namespace FenrefenEngine;

public partial class DesktopControlDialog
{
	/// <summary>
	/// Shows the userspace virtual keyboard, when the world has one, so its keys can type into the
	/// desktop (its close key hides it again).
	/// </summary>
	private void EnsureKeyboard()
	{
		VirtualKeyboard keyboard = World.RootSlot.GetComponentInChildren<VirtualKeyboard>();
		if (keyboard != null)
		{
			keyboard.Slot.ActiveSelf = true;
		}
	}
}
