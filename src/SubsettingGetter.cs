/*
 * Delegate returning a SyncObject for a string key.
 */
namespace FenrefenEngine
{
	public delegate SyncObject SubsettingGetter(string key);
}
