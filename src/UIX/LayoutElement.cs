/*
 * Supplies hand-set layout metrics for its slot. PrepareCompute copies each synced value into a
 * private field and records in ChangedMetrics which metrics changed; the ILayoutElement members
 * then read only those copies through Metric. FilterChangedMetrics tells the layout which changes
 * of other elements this one hides, and ClearChangedMetrics resets the record once it has been
 * consumed. A priority change asks the rect transform to re-sort its layout elements.
 */
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Sets the size metrics of its element by hand. A negative value leaves that metric to the
/// other layout elements of the slot; Priority decides which element wins.
/// </summary>
[Category(new string[] { "UIX/Layout" })]
public class LayoutElement : UIComputeComponent, ILayoutElement
{
	public readonly Sync<float> MinWidth;

	public readonly Sync<float> PreferredWidth;

	public readonly Sync<float> FlexibleWidth;

	public readonly Sync<float> MinHeight;

	public readonly Sync<float> PreferredHeight;

	public readonly Sync<float> FlexibleHeight;

	public readonly Sync<int> Priority;

	/// <summary>
	/// Metrics left unset report 0 instead of leaving the value to other elements.
	/// </summary>
	public readonly Sync<bool> UseZeroMetrics;

	// Copies of the synced values taken in PrepareCompute; layout queries read these, not the
	// synced fields.
	private float _minWidth;

	private float _preferredWidth;

	private float _flexibleWidth;

	private float _minHeight;

	private float _preferredHeight;

	private float _flexibleHeight;

	private int _priority;

	private bool _useZeroMetrics;

	float? ILayoutElement.MinWidth => Metric(_minWidth);

	float? ILayoutElement.PreferredWidth => Metric(_preferredWidth);

	float? ILayoutElement.FlexibleWidth => Metric(_flexibleWidth);

	float? ILayoutElement.MinHeight => Metric(_minHeight);

	float? ILayoutElement.PreferredHeight => Metric(_preferredHeight);

	float? ILayoutElement.FlexibleHeight => Metric(_flexibleHeight);

	// This element never reports an area.
	float? ILayoutElement.Area => null;

	int ILayoutElement.Priority => _priority;

	public LayoutMetric ChangedMetrics { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		// A value of -1 marks each metric as unset.
		MinWidth.Value = -1f;
		PreferredWidth.Value = -1f;
		FlexibleWidth.Value = -1f;
		MinHeight.Value = -1f;
		PreferredHeight.Value = -1f;
		FlexibleHeight.Value = -1f;
		Priority.Value = 1;
	}

	private float? Metric(float value)
	{
		// Example: with MinWidth at -1 this returns null, or 0 when UseZeroMetrics is on; a value
		// of 0 or more, such as 120, is returned as is.
		if (value < 0f)
		{
			return _useZeroMetrics ? 0f : null;
		}
		return value;
	}

	public void ClearChangedMetrics()
	{
		ChangedMetrics = LayoutMetric.None;
	}

	public void EnsureValidMetrics(LayoutDirection direction)
	{
	}

	/// <summary>
	/// A metric this element sets hides the same metric of elements below it.
	/// </summary>
	public LayoutMetric FilterChangedMetrics(LayoutMetric metrics)
	{
		if (_useZeroMetrics)
		{
			// With zero metrics this element sets every metric, so no change from other elements
			// can show through.
			return LayoutMetric.None;
		}
		if (_minWidth >= 0f)
		{
			metrics &= ~LayoutMetric.MinWidth;
		}
		if (_preferredWidth >= 0f)
		{
			metrics &= ~LayoutMetric.PreferredWidth;
		}
		if (_flexibleWidth >= 0f)
		{
			metrics &= ~LayoutMetric.FlexibleWidth;
		}
		if (_minHeight >= 0f)
		{
			metrics &= ~LayoutMetric.MinHeight;
		}
		if (_preferredHeight >= 0f)
		{
			metrics &= ~LayoutMetric.PreferredHeight;
		}
		if (_flexibleHeight >= 0f)
		{
			metrics &= ~LayoutMetric.FlexibleHeight;
		}
		return metrics;
	}

	public void LayoutRectWidthChanged()
	{
	}

	public void LayoutRectHeightChanged()
	{
	}

	public override void PrepareCompute()
	{
		Prepare(ref _minWidth, MinWidth, LayoutMetric.MinWidth);
		Prepare(ref _preferredWidth, PreferredWidth, LayoutMetric.PreferredWidth);
		Prepare(ref _flexibleWidth, FlexibleWidth, LayoutMetric.FlexibleWidth);
		Prepare(ref _minHeight, MinHeight, LayoutMetric.MinHeight);
		Prepare(ref _preferredHeight, PreferredHeight, LayoutMetric.PreferredHeight);
		Prepare(ref _flexibleHeight, FlexibleHeight, LayoutMetric.FlexibleHeight);
		if (_useZeroMetrics != UseZeroMetrics.Value)
		{
			_useZeroMetrics = UseZeroMetrics.Value;
			// All bits are set, so every metric counts as changed, because each unset metric
			// switches between null and 0.
			ChangedMetrics = (LayoutMetric)(-1);
		}
		if (_priority != Priority.Value)
		{
			_priority = Priority.Value;
			// Sort order follows priority, and the layout configuration is also marked as changed.
			RectTransform.MarkNeedsToSortLayoutElements();
			RectTransform.MarkLayoutConfigurationChanged();
		}
	}

	private void Prepare(ref float field, Sync<float> value, LayoutMetric metric)
	{
		// The float comparison is exact, so any change marks the metric; bits already set stay
		// until ClearChangedMetrics.
		if (field != value.Value)
		{
			field = value.Value;
			ChangedMetrics |= metric;
		}
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}
}
