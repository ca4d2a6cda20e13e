/*
 * Lets a rect report its own content size as a layout element on any axis whose fit mode is not
 * Disabled, and passes that axis through untouched otherwise. PrepareCompute copies the synced fit
 * modes into private fields and flags the changed metrics. EnsureValidMetrics then asks the rect
 * for its combined metrics at the highest priority and stores the chosen min or preferred size.
 * The Min, Preferred and Flexible getters read those stored sizes, so they reflect the last
 * EnsureValidMetrics call for that axis.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;
using System;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Layout" })]
[OldTypeName("FenrefenEngine.UI.ContentSizeFitter", null)]
public class ContentSizeFitter : UIComputeComponent, ILayoutElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public bool PassthroughHorizontal => _horizontalFitMode == SizeFit.Disabled;

	public bool PassthroughVertical => _verticalFitMode == SizeFit.Disabled;

	// Null means this element sets no width. For example, with PreferredSize and a computed
	// preferred width of 120, MinWidth and PreferredWidth both give 120 and FlexibleWidth gives 0,
	// which pins the width.
	public float? MinWidth
	{
		get
		{
			if (!PassthroughHorizontal)
			{
				return _width;
			}
			return null;
		}
	}

	public float? PreferredWidth => MinWidth;

	public float? FlexibleWidth
	{
		get
		{
			if (!PassthroughHorizontal)
			{
				return 0f;
			}
			return null;
		}
	}

	public float? MinHeight
	{
		get
		{
			if (!PassthroughVertical)
			{
				return _height;
			}
			return null;
		}
	}

	public float? PreferredHeight => MinHeight;

	public float? FlexibleHeight
	{
		get
		{
			if (!PassthroughVertical)
			{
				return 0f;
			}
			return null;
		}
	}

	public float? Area => null;

	public int Priority => int.MaxValue;

	public LayoutMetric ChangedMetrics { get; private set; }

    public readonly Sync<SizeFit> HorizontalFit;

    public readonly Sync<SizeFit> VerticalFit;

    private SizeFit _horizontalFitMode;

    private SizeFit _verticalFitMode;

    private float? _width;

    private float? _height;

	public void ClearChangedMetrics()
	{
		ChangedMetrics = LayoutMetric.None;
	}

	public void EnsureValidMetrics(LayoutDirection direction)
	{
		float? size = null;
		SizeFit sizeFit;
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			sizeFit = _horizontalFitMode;
			break;
		default:
			if (direction != LayoutDirection.Vertical)
			{
				throw new Exception("Invalid LayoutDirection: " + direction.ToString());
			}
			sizeFit = _verticalFitMode;
			break;
		}
		if (sizeFit != SizeFit.Disabled)
		{
			// Any fit value other than MinSize or PreferredSize leaves size null, the same result
			// as passthrough.
			LayoutMetrics layoutMetrics = base.RectTransform.ComputeMetrics(direction, Priority);
			switch (sizeFit)
			{
			case SizeFit.MinSize:
				size = layoutMetrics.min;
				break;
			case SizeFit.PreferredSize:
				size = layoutMetrics.preferred;
				break;
			}
		}
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			_width = size;
			break;
		case LayoutDirection.Vertical:
			_height = size;
			break;
		}
	}

	// All width metrics come from one stored size, so a change to any of them is widened to all of
	// them. For example, MinWidth alone becomes ALL_Width when the horizontal fit is active, and
	// stays MinWidth when it is Disabled.
	public LayoutMetric FilterChangedMetrics(LayoutMetric metrics)
	{
		if (!PassthroughHorizontal && (metrics & LayoutMetric.ALL_Width) != 0)
		{
			metrics |= LayoutMetric.ALL_Width;
		}
		if (!PassthroughVertical && (metrics & LayoutMetric.ALL_Height) != 0)
		{
			metrics |= LayoutMetric.ALL_Height;
		}
		return metrics;
	}

	public void LayoutRectHeightChanged()
	{
	}

	public void LayoutRectWidthChanged()
	{
	}

	public override void PrepareCompute()
	{
		if (HorizontalFit.GetWasChangedAndClear())
		{
			_horizontalFitMode = HorizontalFit.Value;
			ChangedMetrics |= LayoutMetric.ALL_Width;
		}
		if (VerticalFit.GetWasChangedAndClear())
		{
			_verticalFitMode = VerticalFit.Value;
			ChangedMetrics |= LayoutMetric.ALL_Height;
		}
		if (!PassthroughHorizontal)
		{
			base.RectTransform.MarkHorizontalSelfSize();
		}
		if (!PassthroughVertical)
		{
			base.RectTransform.MarkVerticalSelfSize();
		}
	}

	protected override void FlagChanges(RectTransform rect)
	{
		// Reads the changed flags without clearing them, unlike PrepareCompute.
		if (HorizontalFit.WasChanged || VerticalFit.WasChanged)
		{
			rect.NotifyComponentsChanged();
		}
	}
}
