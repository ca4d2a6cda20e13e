/*
 * Data-model enum of four ratios, from FullSize at zero through EightSize at three.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum TextureSizeRatio
	{
		FullSize,
		HalfSize,
		QuarterSize,
		EightSize
	}
}
