/*
 * Lists the event phases: None, then Begin, Stay and End.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public enum EventState
{
	None,
	Begin,
	Stay,
	End
}
