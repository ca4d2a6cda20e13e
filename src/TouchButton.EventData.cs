using Elements.Core;

namespace FenrefenEngine;

public partial class TouchButton
{
	/// <summary>
	/// The touch point globally, in the button's own space (its x and y) and normalized to the
	/// button's bounds there (0..1 across each side).
	/// </summary>
	private ButtonEventData GenerateEventData(in TouchEventInfo touchInfo)
	{
		float3 local = Slot.GlobalPointToLocal(touchInfo.point);
		BoundingBox bounds = Slot.ComputeBoundingBox(space: Slot);
		float2 normalized = float2.Zero;
		if (bounds.IsValid)
		{
			float2 size = bounds.Size.xy;
			normalized = new float2(size.x > 0f ? (local.x - bounds.min.x) / size.x : 0.5f, size.y > 0f ? (local.y - bounds.min.y) / size.y : 0.5f);
		}
		return new ButtonEventData(touchInfo.source, touchInfo.point, local.xy, normalized);
	}
}
