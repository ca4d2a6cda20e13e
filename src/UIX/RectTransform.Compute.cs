using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The canvas-driven half of RectTransform: rects from anchors, the layout roots, bounds, commits
/// and the point conversions the interaction uses.
/// </summary>
public partial class RectTransform
{
	protected override void OnAwake()
	{
		base.OnAwake();
		AnchorMin.Value = float2.Zero;
		AnchorMax.Value = float2.One;
		Pivot.Value = new float2(0.5f, 0.5f);
		Slot.ActiveChanged += OnActiveChanged;
		Slot.ParentChanged += OnParentChanged;
		Slot.ChildrenOrderInvalidated += OnChildrenOrderInvalidated;
		// A new element looks for its canvas on its first change cycle.
		MarkStructureChanged();
	}

	/// <summary>
	/// Turns a point in the parent's coordinates into this element's. Only an element that owns
	/// a chunk has coordinates of its own, moved by the chunk's committed offset.
	/// </summary>
	public float2 ParentPointToLocal(float2 point)
	{
		if (_graphicsChunk != null)
		{
			return point - _graphicsChunk.ComittedOffset;
		}
		return point;
	}

	/// <summary>
	/// Moves the edges inward by the given amounts. A missing bottom repeats the top and a
	/// missing left repeats the right, so (8, 0) pads only top and bottom.
	/// </summary>
	public void AddFixedPadding(float top, float right, float? bottom = null, float? left = null)
	{
		AddPadding(top, right, bottom ?? top, left ?? right);
	}

	private void AddPadding(float top, float right, float bottom, float left)
	{
		OffsetMin.Value = OffsetMin.Value + new float2(left, bottom);
		OffsetMax.Value = OffsetMax.Value - new float2(right, top);
	}

	/// <summary>
	/// Moves the anchors inward by fractions of the parent. For example, 0.1 on every side turns
	/// anchors 0..1 into 0.1..0.9. Missing sides repeat as for AddFixedPadding.
	/// </summary>
	public void AddProportionalPadding(float top, float right, float? bottom = null, float? left = null)
	{
		float bottomValue = bottom ?? top;
		float leftValue = left ?? right;
		float2 min = AnchorMin.Value;
		float2 max = AnchorMax.Value;
		float2 size = max - min;
		AnchorMin.Value = min + size * new float2(leftValue, bottomValue);
		AnchorMax.Value = max - size * new float2(right, top);
	}

	public void SetProportionalRect(float2 size)
	{
		SetProportionalRect(size, Alignment.MiddleCenter);
	}

	/// <summary>
	/// Computes the rect of the canvas root and then the whole dirty part of the tree below it.
	/// </summary>
	internal void ComputeRootRect(in Rect rect)
	{
		SetHorizontalLayoutRect(rect.x, rect.width);
		SetVerticalLayoutRect(rect.y, rect.height);
		ComputeSubtree();
	}

	/// <summary>
	/// The element's rect from its anchors and offsets within the parent's rect. For example, a
	/// parent 0..200 wide with anchors 0.5..1 and offsets 10 and -10 gives x 110 and width 80.
	/// </summary>
	private void ComputeAnchoredRect(in Rect parentRect)
	{
		float2 min = parentRect.position + parentRect.size * _anchorMin + _offsetMin;
		float2 max = parentRect.position + parentRect.size * _anchorMax + _offsetMax;
		SetHorizontalLayoutRect(min.x, max.x - min.x);
		SetVerticalLayoutRect(min.y, max.y - min.y);
	}

	/// <summary>
	/// The rect of this element in the coordinates its children share.
	/// </summary>
	private Rect ChildSpaceRect => _rect;

	private void ComputeSubtree()
	{
		if (_controller != null)
		{
			Rect rect = _controller.OnPostComputeSelfRect();
			if (rect != _rect)
			{
				SetHorizontalLayoutRect(GetLayoutOffset(LayoutDirection.Horizontal) + rect.x - _rect.x, rect.width);
				SetVerticalLayoutRect(GetLayoutOffset(LayoutDirection.Vertical) + rect.y - _rect.y, rect.height);
			}
		}
		// Only the top of a driven tree runs the layout; the passes reach every driven element below.
		if (!IsRectDriven && (_layoutController != null || UsesSelfSize))
		{
			RunLayout();
		}
		bool rectChanged = ComputeRectChanged;
		Rect childSpaceRect = ChildSpaceRect;
		foreach (RectTransform child in _children)
		{
			if (child.IsRectDisabled)
			{
				continue;
			}
			if (!child.IsRectDriven && (rectChanged || child.IsSelfDirty))
			{
				child.ComputeAnchoredRect(in childSpaceRect);
			}
			if (child.IsDirty)
			{
				child.ComputeSubtree();
			}
		}
		_controller?.OnPostComputeRectChildren();
	}

	/// <summary>
	/// Where the element sits on an axis in its parent's coordinates; an element that owns a chunk
	/// keeps that in the chunk's offset.
	/// </summary>
	private float GetLayoutOffset(LayoutDirection direction)
	{
		if (_graphicsChunk == null)
		{
			return GetRectOffset(_rect, direction);
		}
		if (direction == LayoutDirection.Horizontal)
		{
			return _graphicsChunk.ComputeOffset.x;
		}
		return _graphicsChunk.ComputeOffset.y;
	}

	/// <summary>
	/// A layout that only moved shifts its driven children by the same amount.
	/// </summary>
	private void TranslateLayoutHorizontally(float delta)
	{
		foreach (RectTransform layoutChild in LayoutChildren)
		{
			layoutChild.SetHorizontalLayoutRect(layoutChild.GetLayoutOffset(LayoutDirection.Horizontal) + delta, layoutChild._rect.width);
		}
	}

	private void TranslateLayoutVertically(float delta)
	{
		foreach (RectTransform layoutChild in LayoutChildren)
		{
			layoutChild.SetVerticalLayoutRect(layoutChild.GetLayoutOffset(LayoutDirection.Vertical) + delta, layoutChild._rect.height);
		}
	}

	/// <summary>
	/// Computes the bounding rects of the dirty part of the tree, marks the chunks whose content
	/// changed and clears the dirty flags. The offset is where this element's coordinates sit in
	/// the canvas.
	/// </summary>
	internal void ComputeBounds(float2 offset, GraphicsChunk? chunk)
	{
		if (_graphicsChunk != null)
		{
			offset += _graphicsChunk.ComputeOffset;
			chunk = _graphicsChunk;
		}
		if (IsDirty)
		{
			chunk?.MarkComputeDirty();
		}
		_controller?.OnComputingBounds(in offset);
		Rect bounds = _rect;
		foreach (RectTransform child in _children)
		{
			if (child.IsRectDisabled)
			{
				continue;
			}
			if (child.IsDirty)
			{
				child.ComputeBounds(offset, chunk);
			}
			Rect childBounds = child._boundingRect;
			if (child._graphicsChunk != null)
			{
				float2 childOffset = child._graphicsChunk.ComputeOffset;
				childBounds = childBounds.Translate(in childOffset);
			}
			bounds = bounds.Encapsulate(in childBounds);
		}
		_boundingRect = bounds;
		ClearDirty();
	}

	/// <summary>
	/// Makes the computed rect the one interaction and the chunk slots use.
	/// </summary>
	internal void CommitRect()
	{
		_commitedRect = _rect;
		if (_graphicsChunk != null)
		{
			_graphicsChunk.ComittedOffset = _graphicsChunk.ComputeOffset;
		}
	}

	/// <summary>
	/// Draws the outline of every rect of the subtree into the debug chunk, offset to canvas
	/// coordinates.
	/// </summary>
	internal void ComputeDebugGraphics(GraphicsChunk chunk, float2 offset)
	{
		if (_graphicsChunk != null)
		{
			offset += _graphicsChunk.ComputeOffset;
		}
		GraphicsChunk.RenderData renderData = chunk.CurrentRenderData;
		renderData.BeginNewSegment(0);
		TriangleSubmesh submesh = renderData.GetSubmesh(renderData.GetDefaultUIMaterial());
		Rect rect = _rect.Translate(in offset);
		colorX color = IsRectDriven ? colorX.Cyan : colorX.Yellow;
		float thickness = MathX.Max(1f, MathX.Min(rect.width, rect.height) * 0.01f);
		AddDebugQuad(submesh, new Rect(rect.x, rect.y, rect.width, thickness), in color);
		AddDebugQuad(submesh, new Rect(rect.x, rect.y + rect.height - thickness, rect.width, thickness), in color);
		AddDebugQuad(submesh, new Rect(rect.x, rect.y, thickness, rect.height), in color);
		AddDebugQuad(submesh, new Rect(rect.x + rect.width - thickness, rect.y, thickness, rect.height), in color);
		int min = 0;
		renderData.FinishSegment(ref min);
		foreach (RectTransform child in _children)
		{
			if (!child.IsRectDisabled)
			{
				child.ComputeDebugGraphics(chunk, offset);
			}
		}
	}

	private static void AddDebugQuad(TriangleSubmesh submesh, in Rect rect, in colorX color)
	{
		ImageBase.AddQuad(submesh, in rect, new Rect(0f, 0f, 1f, 1f), in color, in color, in color, in color);
	}
}
