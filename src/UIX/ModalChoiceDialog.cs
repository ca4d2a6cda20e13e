/*
 * Opens a modal overlay with a description and one button per choice. The description sits above
 * the button row in a 1.5:1 vertical split, and each part has 8 units of padding. The caller gets
 * the overlay's RectTransform back.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.UIX;

public class ModalChoiceItem
{
	public LocaleString label;

	public Uri icon;

	public ButtonEventHandler callback;

	public ModalChoiceItem(in LocaleString label, Uri icon, ButtonEventHandler callback = null)
	{
		this.label = label;
		this.icon = icon;
		this.callback = callback;
	}
}
public static class ModalChoiceDialog
{
	public static RectTransform OpenModalChoiceDialog(this Slot slot, LocaleString title, LocaleString description, params ModalChoiceItem[] items)
	{
		RectTransform rect = slot.OpenModalOverlay(new float2(0.5f, 0.4f), title);
		UIBuilder ui = new UIBuilder(rect);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		System.Collections.Generic.List<RectTransform> list = ui.SplitVertically(1.5f, 1f);
		{
			foreach (RectTransform item in list)
			{
				item.AddFixedPadding(8f);
			}
		}
		ui.ForceNext = list[0];
		ui.Text(in description, bestFit: true, Alignment.MiddleLeft);
		ui.ForceNext = list[1];
		ui.HorizontalLayout(16f, 16f);
		foreach (ModalChoiceItem modalChoiceItem in items)
		{
			// Copied into a local so that each button's delegate keeps its own item's callback.
			ButtonEventHandler callback = modalChoiceItem.callback;
			ui.Button(modalChoiceItem.icon, modalChoiceItem.label).LocalPressed += delegate(IButton button, ButtonEventData eventData)
			{
				// Any exception from the callback is discarded, including the one raised when the
				// callback is null, so the dialog closes either way.
				try
				{
					callback(button, eventData);
				}
				catch (Exception)
				{
				}
				// Closes the nearest container above the overlay after the choice has run.
				rect.Slot.GetComponentInParents<IUIContainer>()?.CloseContainer();
			};
		}
		return rect;
	}
}
