/*
 * Generic delegate receiving one typed sync element list.
 */
namespace FenrefenEngine
{
	public delegate void SyncListEvent<T>(SyncElementList<T> list) where T : class, ISyncMember, new();
}
