/*
 * Forces its rect into its own graphic chunk through ForceGraphicChunk, and only marks the rect
 * change-dirty on changes.
 */
using Elements.Core;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Layout" })]
[SingleInstancePerSlot]
public class GraphicChunkRoot : UIController
{
	public override bool ForceGraphicChunk => true;

	public override void PrepareCompute()
	{
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}
}
