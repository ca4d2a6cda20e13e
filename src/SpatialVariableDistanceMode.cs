/*
 * Data-model enum choosing Normalized, which is zero and the default, or Absolute distance.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SpatialVariableDistanceMode
	{
		Normalized,
		Absolute
	}
}
