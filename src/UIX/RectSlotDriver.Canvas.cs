using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The canvas half of RectSlotDriver: where the driven rect's centre is on its canvas.
/// </summary>
public partial class RectSlotDriver
{
	/// <summary>
	/// The centre of the rect in the canvas slot's space: its compute coordinates plus the chunk
	/// offsets gathered while the bounds were computed, times the canvas unit scale.
	/// </summary>
	protected float2 GetCanvasPoint()
	{
		Rect rect = RectTransform.LocalComputeRect;
		return (_lastOffset + rect.Center) * RectTransform.Canvas.UnitScale.Value;
	}
}
