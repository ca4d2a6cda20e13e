using System;

namespace FenrefenEngine.UIX;

/// <summary>
/// One bit per size metric of a layout element. (LayoutMetric)(-1) stands for every metric.
/// </summary>
[Flags]
public enum LayoutMetric
{
	None = 0,
	MinWidth = 1,
	PreferredWidth = 2,
	FlexibleWidth = 4,
	MinHeight = 8,
	PreferredHeight = 16,
	FlexibleHeight = 32,
	ALL_Width = MinWidth | PreferredWidth | FlexibleWidth,
	ALL_Height = MinHeight | PreferredHeight | FlexibleHeight
}
