/*
 * Data-model enum of five modes; HighestPriority is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum ValueSpatialVariableMode
	{
		HighestPriority,
		WeightedAverage,
		PrioritySortedBlend,
		Additive,
		Multiplicative
	}
}
