/*
 * Data-model enum of two sample rate modes; Original is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SampleRateMode
	{
		Original,
		Conform
	}
}
