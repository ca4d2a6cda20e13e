/*
 * Data-model enum of three depth-write options; Auto is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum ZWrite
	{
		Auto,
		Off,
		On
	}
}
