/*
 * Names ten kinds of message; with no explicit numbers, they count from zero in listed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public enum MessageType
{
	Delta,
	Confirmation,
	Stream,
	AsyncStream,
	FullInitialState,
	Full,
	Control,
	Ping,
	Direct,
	Disconnect
}
