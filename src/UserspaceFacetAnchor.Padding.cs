using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class UserspaceFacetAnchor
{
	/// <summary>
	/// The grid of a view point fills its canvas, with no padding around it (anchors saved before
	/// version 1 had it); other points keep theirs.
	/// </summary>
	public void FixViewPadding()
	{
		if (!Point.Value.IsView())
		{
			return;
		}
		RectTransform grid = Slot.GetComponentInChildren<GridContainer>()?.Slot.GetComponent<RectTransform>();
		if (grid != null)
		{
			grid.OffsetMin.Value = Elements.Core.float2.Zero;
			grid.OffsetMax.Value = Elements.Core.float2.Zero;
		}
	}
}
