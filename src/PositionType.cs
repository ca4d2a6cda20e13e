/*
 * Data-model enum choosing Relative, which is zero and the default, or Absolute positioning.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PositionType
	{
		Relative,
		Absolute
	}
}
