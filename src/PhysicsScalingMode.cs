/*
 * Data-model enum of three scaling modes: None, Linear and Cubic; None is zero, so it is the
 * default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PhysicsScalingMode
	{
		None,
		Linear,
		Cubic
	}
}
