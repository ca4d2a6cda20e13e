/*
 * Shared base for layouts that place children one after another along ElementDirection and lay
 * them out across the other axis. Padding, spacing, alignment and expand settings live in synced
 * fields. PrepareCompute copies each of them into a protected cache field, and the compute methods
 * read those fields. EnsureValidMetrics combines the children's metrics plus padding into this
 * element's own metrics. ComputeLayout hands each axis to the subclass's ComputeHorizontalLayout
 * or ComputeVerticalLayout.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

public abstract class DirectionalLayout : LayoutController
{
	protected abstract LayoutDirection ElementDirection { get; }

	/// <summary>
	/// Write-only shortcut that splits one Alignment into the two synced alignment fields.
	/// </summary>
	public Alignment ChildAlignment
	{
		set
		{
			HorizontalAlign.Value = value.GetHorizontalLayout();
			VerticalAlign.Value = value.GetVerticalLayout();
		}
	}

	public bool ForceExpand
	{
		set
		{
			ForceExpandWidth.Value = value;
			ForceExpandHeight.Value = value;
		}
	}

	/// <summary>
	/// Total padding on the axis, which is subtracted from the available size and passed into the
	/// combined metrics. For example, top 5 and bottom 3 give 8.
	/// </summary>
	protected float VerticalPadding => _paddingTop + _paddingBottom;

	protected float HorizontalPadding => _paddingLeft + _paddingRight;

    public readonly Sync<float> PaddingTop;

    public readonly Sync<float> PaddingRight;

    public readonly Sync<float> PaddingBottom;

    public readonly Sync<float> PaddingLeft;

    public readonly Sync<float> Spacing;

    public readonly Sync<LayoutHorizontalAlignment> HorizontalAlign;

    public readonly Sync<LayoutVerticalAlignment> VerticalAlign;

    public readonly Sync<bool> ForceExpandWidth;

    public readonly Sync<bool> ForceExpandHeight;

    protected float _paddingTop;

    protected float _paddingRight;

    protected float _paddingBottom;

    protected float _paddingLeft;

    protected float _spacing;

    protected LayoutHorizontalAlignment _horizontalAlign;

    protected LayoutVerticalAlignment _verticalAlign;

    protected bool _forceExpandWidth;

    protected bool _forceExpandHeight;

	public void SetVerticalPadding(float padding)
	{
		PaddingTop.Value = padding;
		PaddingBottom.Value = padding;
	}

	public void SetHorizontalPadding(float padding)
	{
		PaddingRight.Value = padding;
		PaddingLeft.Value = padding;
	}

	public void SetPadding(float padding)
	{
		SetVerticalPadding(padding);
		SetHorizontalPadding(padding);
	}

	protected abstract void ComputeHorizontalLayout();

	protected abstract void ComputeVerticalLayout();

	public override void EnsureValidMetrics(LayoutDirection direction)
	{
        // Spacing only adds size along the layout axis. Across it, spacing is 0 and the mode
        // switches from 0 to 1, so the two axes are combined with different modes.
        bool isLayoutDimesion = direction == ElementDirection;
		LayoutHelper.MetricsMode mode = (LayoutHelper.MetricsMode)(isLayoutDimesion ? 0 : 1);
		float spacingValue = isLayoutDimesion ? _spacing : 0f;
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			LayoutHelper.ComputeCombinedMetrics(mode, direction, base.RectTransform, HorizontalPadding, spacingValue, ref _minWidth, ref _preferredWidth, ref _flexibleWidth);
			break;
		case LayoutDirection.Vertical:
			LayoutHelper.ComputeCombinedMetrics(mode, direction, base.RectTransform, VerticalPadding, spacingValue, ref _minHeight, ref _preferredHeight, ref _flexibleHeight);
			break;
		}
	}

	public override void LayoutRectWidthChanged()
	{
	}

	public override void LayoutRectHeightChanged()
	{
	}

	/// <summary>
	/// Returns a list borrowed from Pool, with one entry per child in LayoutChildren order. The
	/// caller must give it back with Pool.Return, as HorizontalLayout does.
	/// </summary>
	protected RawValueList<LayoutHelper.Element> GetElementData(LayoutDirection direction)
	{
		RawValueList<LayoutHelper.Element> rawValueList = Pool.BorrowRawValueList<LayoutHelper.Element>();
		foreach (RectTransform layoutChild in base.RectTransform.LayoutChildren)
		{
			rawValueList.Add(new LayoutHelper.Element(layoutChild.GetMetrics(direction)));
		}
		return rawValueList;
	}

	internal override void ComputeLayout(LayoutDirection direction, int depth, int pass)
	{
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			ComputeHorizontalLayout();
			break;
		case LayoutDirection.Vertical:
			ComputeVerticalLayout();
			break;
		}
	}

	/// <summary>
	/// This layout builds its own metrics from its children's, so a child change invalidates this
	/// rect's layout on the same axis.
	/// </summary>
	public override void ChildMetricsInvalidated(LayoutDirection direction)
	{
		base.RectTransform.InvalidateLayout(direction);
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	/// <summary>
	/// Defaults: children expand on both axes and sit centred.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		ForceExpandWidth.Value = true;
		ForceExpandHeight.Value = true;
		HorizontalAlign.Value = LayoutHorizontalAlignment.Center;
		VerticalAlign.Value = LayoutVerticalAlignment.Middle;
	}

	/// <summary>
	/// Each value names the metrics it affects. Top and bottom padding touch height, left and right
	/// padding touch width, and spacing touches the axis of ElementDirection. The alignment and
	/// expand flags pass no metric.
	/// </summary>
	public override void PrepareCompute()
	{
		PrepareValue(ref _paddingTop, PaddingTop, LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, prefer: false, permit: true);
		PrepareValue(ref _paddingBottom, PaddingBottom, LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, prefer: false, permit: true);
		PrepareValue(ref _paddingLeft, PaddingLeft, LayoutMetric.MinWidth | LayoutMetric.PreferredWidth);
		PrepareValue(ref _paddingRight, PaddingRight, LayoutMetric.MinWidth | LayoutMetric.PreferredWidth);
		if (ElementDirection == LayoutDirection.Horizontal)
		{
			PrepareValue(ref _spacing, Spacing, LayoutMetric.MinWidth | LayoutMetric.PreferredWidth);
		}
		else
		{
			PrepareValue(ref _spacing, Spacing, LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, prefer: false, permit: true);
		}
		PrepareValue(ref _horizontalAlign, HorizontalAlign);
		PrepareValue(ref _verticalAlign, VerticalAlign, null, prefer: false, permit: true);
		PrepareValue(ref _forceExpandWidth, ForceExpandWidth);
		PrepareValue(ref _forceExpandHeight, ForceExpandHeight, null, prefer: false, permit: true);
	}
}
