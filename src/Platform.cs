/*
 * Data-model enum of five platform values ending with Other; Windows is zero, so it is the
 * default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum Platform
	{
		Windows,
		OSX,
		Linux,
		Android,
		Other
	}
}
