using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The scrolling half of ScrollRect: where the content's chunk sits for a normalized position,
/// and dragging and axis input that move it. A normalized position of (0, 0) shows the top left.
/// </summary>
public partial class ScrollRect
{
	public const float AXIS_SCROLL_SPEED = 64f;

	private float2 _dragPoint;

	private float2 _dragStartPosition;

	/// <summary>
	/// Content larger than the viewport moves over the excess; smaller content is placed by the
	/// alignment. For example, content 300 high in a viewport 100 high at position y 0.5 sits 100
	/// below the viewport's bottom.
	/// </summary>
	private float2 ComputeGraphicChunkOffset(float2 position, Rect contentRect, Rect viewportRect)
	{
		float2 excess = contentRect.size - viewportRect.size;
		float x = excess.x > 0f ? viewportRect.x - excess.x * MathX.Clamp01(position.x) : viewportRect.x + GetHorizontalExcessOffset(0f - excess.x);
		float y = excess.y > 0f ? viewportRect.y - excess.y * (1f - MathX.Clamp01(position.y)) : viewportRect.y + GetVerticalExcessOffset(0f - excess.y);
		return new float2(x, y);
	}

	/// <summary>
	/// The size by which the content exceeds its viewport on each axis, at least zero.
	/// </summary>
	private float2 ScrollableSize
	{
		get
		{
			RectTransform viewport = ViewportOverride.Target ?? RectTransform?.RectParent;
			if (viewport == null)
			{
				return float2.Zero;
			}
			float2 excess = RectTransform.LocalCommitedRect.size - viewport.LocalCommitedRect.size;
			return new float2(MathX.Max(excess.x, 0f), MathX.Max(excess.y, 0f));
		}
	}

	/// <summary>
	/// A touch drags the content with the point; moving up shows what is further down.
	/// </summary>
	public bool ProcessEvent(Canvas.InteractionData eventData)
	{
		if (RectTransform == null)
		{
			return false;
		}
		switch (eventData.touch)
		{
		case EventState.Begin:
			_dragPoint = eventData.position;
			_dragStartPosition = NormalizedPosition.Value;
			return true;
		case EventState.Stay:
		{
			float2 delta = eventData.position - _dragPoint;
			MoveBy(delta, _dragStartPosition);
			return true;
		}
		case EventState.End:
			return true;
		default:
			return false;
		}
	}

	public bool ProcessAxis(Component source, float2 axis, Canvas.InteractionData eventData)
	{
		if (RectTransform == null || ScrollableSize == float2.Zero)
		{
			return false;
		}
		MoveBy(axis * (0f - AXIS_SCROLL_SPEED), NormalizedPosition.Value);
		return true;
	}

	private void MoveBy(float2 delta, float2 from)
	{
		float2 size = ScrollableSize;
		float x = size.x > 0f ? from.x - delta.x / size.x : from.x;
		float y = size.y > 0f ? from.y + delta.y / size.y : from.y;
		NormalizedPosition.Value = new float2(MathX.Clamp01(x), MathX.Clamp01(y));
	}
}
