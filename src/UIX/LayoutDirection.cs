namespace FenrefenEngine.UIX;

/// <summary>
/// The axis a layout pass or a metric query works on.
/// </summary>
public enum LayoutDirection
{
	Horizontal,
	Vertical
}
