namespace FenrefenEngine.UIX;

/// <summary>
/// How a ContentSizeFitter sizes one axis: not at all, to the content's minimum, or to its
/// preferred size.
/// </summary>
public enum SizeFit
{
	Disabled,
	MinSize,
	PreferredSize
}
