using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The one controller a RectTransform takes from its slot. The canvas calls its hooks at the
/// steps of the compute and submit passes; the defaults change nothing.
/// </summary>
public abstract class UIController : UIComputeComponent
{
	/// <summary>
	/// Gives the element a graphics chunk of its own.
	/// </summary>
	public virtual bool ForceGraphicChunk => false;

	/// <summary>
	/// Lets the element be hit by interaction even without a graphic.
	/// </summary>
	public virtual bool InteractionTarget => false;

	/// <summary>
	/// Called when another controller replaced this one on the RectTransform.
	/// </summary>
	public virtual void OnRemoved(RectTransform rect)
	{
	}

	/// <summary>
	/// Returns the rect the element takes once its own rect has been computed from the anchors.
	/// </summary>
	public virtual Rect OnPostComputeSelfRect()
	{
		return RectTransform.LocalComputeRect;
	}

	/// <summary>
	/// Called after the rects of all children have been computed.
	/// </summary>
	public virtual void OnPostComputeRectChildren()
	{
	}

	/// <summary>
	/// Called while the bounds are computed, with the offset of this element's coordinates within
	/// the canvas.
	/// </summary>
	public virtual void OnComputingBounds(in float2 offset)
	{
	}

	/// <summary>
	/// Called on the main thread before the computed rects and meshes are submitted.
	/// </summary>
	public virtual void OnPreSubmitChanges()
	{
	}

	/// <summary>
	/// Called for each render data of the element's chunk while the render order is assigned.
	/// </summary>
	public virtual void OnMainSubmitChanges(int renderDataIndex, ref int renderOffset, ref int maskDepth, ref Rect maskRect)
	{
	}
}
