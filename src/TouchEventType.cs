/*
 * Data-model enum choosing Hover, which is zero and the default, or Touch.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum TouchEventType
	{
		Hover,
		Touch
	}
}
