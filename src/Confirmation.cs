/*
 * Holds the RefIDs of the elements covered by one confirmation and the time it confirms.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public struct Confirmation(List<RefID> elements, ulong confirmTime)
{
	public List<RefID> Elements { get; private set; } = elements;
	public ulong ConfirmTime { get; private set; } = confirmTime;
}
