using Elements.Core;

namespace FenrefenEngine;

public partial class LegacyUIbuilder
{
	/// <summary>
	/// A radio one element high with its label beside it, joined to the open radio group (if any)
	/// after the radios added before it.
	/// </summary>
	public LegacyRadio Radio(string label, out TextRenderer text, bool isSelected = false, bool alignLeft = true)
	{
		Slot element = AddElement("Radio");
		Slot radioSlot = element.AddSlot("Radio");
		Slot labelSlot = element.AddSlot("Label");
		LegacyRadio radio = radioSlot.AttachComponent<LegacyRadio>();
		radio.Radius = ElementHeight * 0.5f;
		radio.Style = Style;
		if (CurrentRadioGroup != null)
		{
			radio.OrderNumber = CurrentRadioGroup.OptionCount;
			radio.SetGroup(CurrentRadioGroup);
			if (isSelected)
			{
				radio.IsSelected = true;
			}
		}
		SetupElementLabel(label, labelSlot, radio, alignLeft, out text);
		return radio;
	}
}
