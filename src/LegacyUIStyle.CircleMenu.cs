using Elements.Core;

namespace FenrefenEngine;

public partial class LegacyUIStyle
{
	/// <summary>
	/// Colours a circle menu item from one colour: the fill takes it as given, the outline a
	/// darker shade of it.
	/// </summary>
	public static void SetItemColor(LegacySegmentCircleMenuController.Item item, colorX color)
	{
		item.FillColor.Value = color;
		item.OutlineColor.Value = color.MulRGB(0.5f);
	}
}
