/*
 * Data-model enum of six bounds modes; Static is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SkinnedBounds
	{
		Static,
		Explicit,
		Proxy,
		FastDisjointRootApproximate,
		MediumPerBoneApproximate,
		SlowRealtimeAccurate
	}
}
