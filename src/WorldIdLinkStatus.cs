/*
 * Enum of two link statuses: Linked, which is zero, and Unliked.
 */
using System.Collections.Concurrent;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;

namespace FenrefenEngine
{
	public enum WorldIdLinkStatus
	{
		Linked,
		Unliked
	}
}
