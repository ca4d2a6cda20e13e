/*
 * Sizes a rect to the span that its layout children's compute offsets cover on each axis.
 * EnsureValidMetrics scans every child's min and max offsets, keeps the lowest and highest, and
 * reports their distance as the preferred size with flexible size 0. The minimum is 0 when
 * AllowShrink is set. PrepareCompute copies the synced settings into private fields, and flags min
 * and preferred metrics on both axes for the mode and for the shrink and grow flags.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Layout" })]
public class FixedRectFitterLayout : LayoutController
{
	public enum FitMode
	{
		FitLongerSide,
		FitWidth,
		FitHeight,
		Stretch
	}

	public Alignment ChildAlignment
	{
		set
		{
			HorizontalAlign.Value = value.GetHorizontalLayout();
			VerticalAlign.Value = value.GetVerticalLayout();
		}
	}

    public readonly Sync<LayoutHorizontalAlignment> HorizontalAlign;

    public readonly Sync<LayoutVerticalAlignment> VerticalAlign;

    public readonly Sync<FitMode> Mode;

    public readonly Sync<bool> AllowShrink;

    public readonly Sync<bool> AllowGrow;

    private bool _allowShrink;

    private bool _allowGrow;

    private FitMode _mode;

    private LayoutHorizontalAlignment _horizontalAlign;

    private LayoutVerticalAlignment _verticalAlign;

	// Defaults: shrink and grow allowed, fit the longer side, centred.
	protected override void OnAwake()
	{
		base.OnAwake();
		AllowShrink.Value = true;
		AllowGrow.Value = true;
		Mode.Value = FitMode.FitLongerSide;
		HorizontalAlign.Value = LayoutHorizontalAlignment.Center;
		VerticalAlign.Value = LayoutVerticalAlignment.Middle;
	}

	// Ignores the given direction and invalidates the vertical layout.
	public override void ChildMetricsInvalidated(LayoutDirection metrics)
	{
		base.RectTransform.InvalidateLayout(LayoutDirection.Vertical);
	}

	public override void EnsureValidMetrics(LayoutDirection direction)
	{
		// The bounds start inverted so that the first child sets both. For example, children
		// spanning x -10 to 30 and 5 to 50 give a preferred width of 60. With no children the
		// bounds keep their start values, and their difference overflows to infinity.
		float minOffset = float.MaxValue;
		float maxOffset = float.MinValue;
		switch (direction)
		{
		case LayoutDirection.Horizontal:
			foreach (RectTransform layoutChild in base.RectTransform.LayoutChildren)
			{
				float2 offsetMin = layoutChild.ComputeOffsetMin;
				float2 offsetMax = layoutChild.ComputeOffsetMax;
				minOffset = MathX.Min(minOffset, offsetMin.x, offsetMax.x);
				maxOffset = MathX.Max(maxOffset, offsetMin.x, offsetMax.x);
			}
			// With AllowShrink the parent may squeeze the width to 0; otherwise the minimum equals
			// the full span.
			_minWidth = (_allowShrink ? 0f : MathX.Abs(maxOffset - minOffset));
			_preferredWidth = MathX.Abs(maxOffset - minOffset);
			_flexibleWidth = 0f;
			break;
		case LayoutDirection.Vertical:
			{
				foreach (RectTransform layoutChild in base.RectTransform.LayoutChildren)
				{
					float2 offsetMin = layoutChild.ComputeOffsetMin;
					float2 offsetMax = layoutChild.ComputeOffsetMax;
					minOffset = MathX.Min(minOffset, offsetMin.y, offsetMax.y);
					maxOffset = MathX.Max(maxOffset, offsetMin.y, offsetMax.y);
				}
				_minHeight = (_allowShrink ? 0f : MathX.Abs(maxOffset - minOffset));
				_preferredHeight = MathX.Abs(maxOffset - minOffset);
				_flexibleHeight = 0f;
				break;
			}
		}
	}

	public override void LayoutRectHeightChanged()
	{
		base.RectTransform.InvalidateLayout(LayoutDirection.Vertical);
	}

	// A width change invalidates the vertical layout, the same as a height change.
	public override void LayoutRectWidthChanged()
	{
		base.RectTransform.InvalidateLayout(LayoutDirection.Vertical);
	}

	public override void PrepareCompute()
	{
		LayoutMetric anyMetric = LayoutMetric.MinWidth | LayoutMetric.PreferredWidth | LayoutMetric.MinHeight | LayoutMetric.PreferredHeight;
		PrepareValue(ref _mode, Mode, anyMetric, prefer: false, permit: true);
		PrepareValue(ref _allowShrink, AllowShrink, anyMetric, prefer: false, permit: true);
		PrepareValue(ref _allowGrow, AllowGrow, anyMetric, prefer: false, permit: true);
		PrepareValue(ref _horizontalAlign, HorizontalAlign, null, prefer: false, permit: true);
		PrepareValue(ref _verticalAlign, VerticalAlign, null, prefer: false, permit: true);
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}
}
