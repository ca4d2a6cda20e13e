using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Lays out the children of its RectTransform and reports the metrics that layout needs. The
/// metrics are kept in the protected fields that EnsureValidMetrics fills.
/// </summary>
public abstract class LayoutController : UIComputeComponent, ILayoutElement
{
	protected float _minWidth;

	protected float _preferredWidth;

	protected float _flexibleWidth;

	protected float _minHeight;

	protected float _preferredHeight;

	protected float _flexibleHeight;

	public float? MinWidth => _minWidth;

	public float? PreferredWidth => _preferredWidth;

	public float? FlexibleWidth => _flexibleWidth;

	public float? MinHeight => _minHeight;

	public float? PreferredHeight => _preferredHeight;

	public float? FlexibleHeight => _flexibleHeight;

	public float? Area => null;

	public virtual int Priority => 0;

	public LayoutMetric ChangedMetrics { get; protected set; }

	/// <summary>
	/// Lays out the driven children every pass on this axis, even when the rect did not change.
	/// </summary>
	public virtual bool AlwaysRecalculateHorizontal => false;

	public virtual bool AlwaysRecalculateVertical => false;

	/// <summary>
	/// The controller runs the layout passes of its children itself.
	/// </summary>
	public virtual bool DeferChildLayouts => false;

	public void ClearChangedMetrics()
	{
		ChangedMetrics = LayoutMetric.None;
	}

	public abstract void EnsureValidMetrics(LayoutDirection direction);

	/// <summary>
	/// The metrics come from the children, so a change below passes on unchanged.
	/// </summary>
	public virtual LayoutMetric FilterChangedMetrics(LayoutMetric metrics)
	{
		return metrics;
	}

	public virtual void LayoutRectWidthChanged()
	{
	}

	public virtual void LayoutRectHeightChanged()
	{
	}

	/// <summary>
	/// Called when the metrics of a driven child became invalid on the given axis.
	/// </summary>
	public virtual void ChildMetricsInvalidated(LayoutDirection direction)
	{
		RectTransform.InvalidateLayout(direction);
	}

	public virtual bool ShouldDrive(RectTransform child)
	{
		return true;
	}

	/// <summary>
	/// Called with the UI components of the slot whenever they change.
	/// </summary>
	public virtual void UpdateComponents(List<UIComputeComponent> components)
	{
	}

	/// <summary>
	/// Places the driven children on one axis. By default each one fills this element's rect.
	/// </summary>
	internal virtual void ComputeLayout(LayoutDirection direction, int depth, int pass)
	{
		Rect rect = RectTransform.LocalComputeRect;
		foreach (RectTransform layoutChild in RectTransform.LayoutChildren)
		{
			if (direction == LayoutDirection.Horizontal)
			{
				layoutChild.SetHorizontalLayoutRect(rect.x, rect.width);
			}
			else
			{
				layoutChild.SetVerticalLayoutRect(rect.y, rect.height);
			}
		}
	}

	/// <summary>
	/// Copies a setting into its compute field. When it changed, the given metrics are reported
	/// as changed and the layout is invalidated on the horizontal (prefer) and vertical (permit)
	/// axis.
	/// </summary>
	protected void PrepareValue<T>(ref T field, T value, LayoutMetric? metrics = null, bool prefer = true, bool permit = false)
	{
		if (EqualityComparer<T>.Default.Equals(field, value))
		{
			return;
		}
		field = value;
		if (metrics.HasValue)
		{
			ChangedMetrics |= metrics.Value;
		}
		if (prefer)
		{
			RectTransform.MarkInvalidateHorizontalLayout();
		}
		if (permit)
		{
			RectTransform.MarkInvalidateVerticalLayout();
		}
	}

	protected void PrepareValue<T>(ref T field, Sync<T> value, LayoutMetric? metrics = null, bool prefer = true, bool permit = false)
	{
		PrepareValue(ref field, value.Value, metrics, prefer, permit);
	}
}
