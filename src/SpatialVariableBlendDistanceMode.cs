/*
 * Data-model enum choosing Ratio, which is zero and the default, or Absolute blend distance.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SpatialVariableBlendDistanceMode
	{
		Ratio,
		Absolute
	}
}
