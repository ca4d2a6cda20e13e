/*
 * Lists the host access scopes and the Denied, Allowed or Ignored permission that can apply to
 * each.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public enum HostAccessScope
{
	Everything,
	HTTP,
	Websocket,
	OSC_Sender,
	OSC_Receiver
}

[DataModelType]
public enum HostAccessPermission
{
	Denied,
	Allowed,
	Ignored
}
