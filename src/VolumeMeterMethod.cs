/*
 * Data-model enum choosing Magnitude, which is zero and the default, or Delta metering.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum VolumeMeterMethod
	{
		Magnitude,
		Delta
	}
}
