namespace FenrefenEngine.UIX;

/// <summary>
/// Where a layout places its children across the height. Justify spreads them to both edges.
/// </summary>
public enum LayoutVerticalAlignment
{
	Top,
	Middle,
	Bottom,
	Justify
}
