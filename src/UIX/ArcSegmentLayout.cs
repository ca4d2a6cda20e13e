/*
 * Holds the settings for an arc segment's layout: a nested RectTransform with its size ratio, and
 * a Text label with its size and distance. It drives only the nested rect and the label's rect,
 * passes its settings to PrepareValue in PrepareCompute, and marks the rect dirty when any setting
 * has changed. Size changes and vertical child-metric changes invalidate the vertical layout.
 */
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category("UIX/Layout")]
public class ArcSegmentLayout : LayoutController
{
	public readonly SyncRef<RectTransform> Nested;

	public readonly Sync<float> NestedSizeRatio;

	public readonly SyncRef<Text> Label;

	public readonly Sync<float2> LabelSize;

	public readonly Sync<float> LabelDistance;

	private RectTransform _nested;

	private float _nestedSizeRatio;

	private Text _label;

	private float2 _labelSize;

	private float _labelDistance;

	public override bool AlwaysRecalculateVertical => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		LabelSize.Value = new float2(256f, 32f);
		LabelDistance.Value = 1.1f;
		NestedSizeRatio.Value = 0.75f;
	}

	public override bool ShouldDrive(RectTransform child)
	{
		// With no label set, _label?.RectTransform is null, so a child other than the nested rect
		// is not driven.
		if (child != _nested)
		{
			return child == _label?.RectTransform;
		}
		return true;
	}

	public override void ChildMetricsInvalidated(LayoutDirection metrics)
	{
		if (metrics == LayoutDirection.Vertical)
		{
			RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
		}
	}

	public override void EnsureValidMetrics(LayoutDirection direction)
	{
		foreach (RectTransform layoutChild in RectTransform.LayoutChildren)
		{
			layoutChild.GetMetrics(direction);
		}
	}

	public override void LayoutRectHeightChanged()
	{
		RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
	}

	public override void LayoutRectWidthChanged()
	{
		RectTransform.InvalidateLayout(LayoutDirection.Vertical, forceUpdate: false);
	}

	public override void PrepareCompute()
	{
		PrepareValue(ref _nested, Nested.Target);
		PrepareValue(ref _nestedSizeRatio, NestedSizeRatio.Value);
		PrepareValue(ref _label, Label.Target);
		PrepareValue(ref _labelSize, LabelSize.Value);
		PrepareValue(ref _labelDistance, LabelDistance.Value);
	}

	protected override void FlagChanges(RectTransform rect)
	{
		// Any one changed setting is enough: all five flags are cleared together and the rect is
		// marked dirty once.
		if (Nested.WasChanged || NestedSizeRatio.WasChanged || Label.WasChanged || LabelSize.WasChanged || LabelDistance.WasChanged)
		{
			Nested.WasChanged = false;
			NestedSizeRatio.WasChanged = false;
			Label.WasChanged = false;
			LabelSize.WasChanged = false;
			LabelDistance.WasChanged = false;
			rect.MarkChangeDirty();
		}
	}
}
