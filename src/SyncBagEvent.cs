/*
 * Delegate receiving one untyped sync bag.
 */
namespace FenrefenEngine
{
	public delegate void SyncBagEvent(ISyncBag bag);
}
