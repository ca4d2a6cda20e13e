namespace FenrefenEngine.UIX;

/// <summary>
/// Supplies size metrics for the RectTransform on its slot. A null metric leaves the value to
/// elements of lower priority; elements of higher priority win.
/// </summary>
public interface ILayoutElement : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float? MinWidth { get; }

	float? PreferredWidth { get; }

	float? FlexibleWidth { get; }

	float? MinHeight { get; }

	float? PreferredHeight { get; }

	float? FlexibleHeight { get; }

	float? Area { get; }

	int Priority { get; }

	/// <summary>
	/// The metrics that changed since the last change cycle.
	/// </summary>
	LayoutMetric ChangedMetrics { get; }

	void ClearChangedMetrics();

	/// <summary>
	/// Brings the metrics of the given axis up to date before they are read.
	/// </summary>
	void EnsureValidMetrics(LayoutDirection direction);

	/// <summary>
	/// Given metrics that changed on elements of lower priority, returns those that change what
	/// this element reports.
	/// </summary>
	LayoutMetric FilterChangedMetrics(LayoutMetric metrics);

	void LayoutRectWidthChanged();

	void LayoutRectHeightChanged();

	void PrepareCompute();
}
