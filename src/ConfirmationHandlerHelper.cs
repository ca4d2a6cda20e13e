/*
 * Adds a two-press confirmation to buttons. The first press attaches a ConfirmationHandler, swaps
 * in the confirmation label and optional color, and returns false. A press while that handler
 * still exists destroys it, which restores the originals, and returns true.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public static class ConfirmationHandlerHelper
{
	public static bool Confirm(this IButton button, string confirmLabel, float time = 2f, colorX? confirmColor = null)
	{
		bool isNew;
		ConfirmationHandler handler = button.Slot.GetComponentOrAttach<ConfirmationHandler>(out isNew);
		if (!isNew)
		{
			handler.Destroy();
			return true;
		}
		FenrefenEngine.UIX.Button uixButton = button as FenrefenEngine.UIX.Button;
		if (uixButton != null)
		{
			handler.OriginalColor.Value = uixButton.BaseColor.Value;
		}
		// If the label is driven by a LocaleStringDriver, the driver's Format is saved and
		// replaced instead of the label text itself.
		if (button.LabelTextField?.ActiveLink?.FindNearestParent<Component>() is LocaleStringDriver localeStringDriver)
		{
			handler.OriginalLabel.Value = (string)localeStringDriver.Format;
			handler.Label.Target = localeStringDriver.Format;
			localeStringDriver.Format.Value = confirmLabel;
		}
		else
		{
			handler.OriginalLabel.Value = button.LabelText;
			handler.Label.Target = button.LabelTextField;
			button.LabelText = confirmLabel;
		}
		// The color changes only if a color is given and the button is a UIX Button; otherwise
		// Color stays unlinked and Revert skips it.
		if (confirmColor.HasValue && uixButton != null)
		{
			handler.Color.Target = uixButton.BaseColor;
			uixButton.BaseColor.Value = confirmColor.Value;
		}
		// Example: with time 2, CurrentTime is set to -2.0, so the handler destroys itself and
		// reverts after about two seconds.
		handler.RevertTime.CurrentTime = 0.0 - (double)time;
		return false;
	}
}
