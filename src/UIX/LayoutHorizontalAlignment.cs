namespace FenrefenEngine.UIX;

/// <summary>
/// Where a layout places its children across the width. Justify spreads them to both edges.
/// </summary>
public enum LayoutHorizontalAlignment
{
	Left,
	Center,
	Right,
	Justify
}
