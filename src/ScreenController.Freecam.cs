namespace FenrefenEngine;

public partial class ScreenController
{
	/// <summary>
	/// Switches to the freeform camera focused on the slot. With toggle, asking again for the slot
	/// already in focus lets it go and returns to the previous camera.
	/// </summary>
	public void FocusFreecam(Slot target, bool toggle = false)
	{
		FreeformTargettingController freeform = Freeform.Target;
		if (freeform == null)
		{
			return;
		}
		if (toggle && CurrentTargetting == freeform && freeform.FocusTarget.Target == target)
		{
			freeform.Unfocus();
			SetTargetting(_lastNonUITargetting.Target ?? FirstPerson.Target);
			return;
		}
		if (CurrentTargetting != freeform)
		{
			SetTargetting(freeform);
		}
		freeform.Focus(target);
	}
}
