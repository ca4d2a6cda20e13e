/*
 * Delegate taking a single world element.
 */
using Elements.Core;

namespace FenrefenEngine
{
	public delegate void ReferencableEvent(IWorldElement obj);
}
