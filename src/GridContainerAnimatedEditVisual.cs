using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The faint overlay a grid container shows while its facets are edited; it fades in and out with
/// the edit mode.
/// </summary>
public static class GridContainerAnimatedEditVisual
{
	public static readonly colorX EDIT_COLOR = new colorX(1f, 1f, 1f, 0.08f);

	public static void Setup(GridContainer grid, Slot root)
	{
		root.AttachComponent<RectTransform>();
		Image image = root.AttachComponent<Image>();
		SmoothValue<colorX> fade = root.AttachComponent<SmoothValue<colorX>>();
		BooleanValueDriver<colorX> editColor = root.AttachComponent<BooleanValueDriver<colorX>>();
		editColor.TrueValue.Value = EDIT_COLOR;
		editColor.FalseValue.Value = EDIT_COLOR.SetA(0f);
		editColor.TargetField.Target = fade.TargetValue;
		editColor.State.DriveFrom(grid.EditMode);
		fade.Value.Target = image.Tint;
	}
}
