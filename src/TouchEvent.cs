/*
 * Data-model delegate receiving a touchable and touch info passed by read-only reference, so the
 * handler cannot modify the info.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public delegate void TouchEvent(ITouchable touchedTouchable, in TouchEventInfo eventInfo);
}
