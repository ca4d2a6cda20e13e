/*
 * Data-model enum of three plane modes: Off, which is zero, Slice and Highlight.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum VolumePlaneMode
	{
		Off,
		Slice,
		Highlight
	}
}
