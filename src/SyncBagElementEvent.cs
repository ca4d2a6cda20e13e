/*
 * Untyped delegate receiving a bag, a boxed key and a world element.
 */
namespace FenrefenEngine
{
	public delegate void SyncBagElementEvent(ISyncBag bag, object key, IWorldElement element);
}
