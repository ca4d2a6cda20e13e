/*
 * Generic delegate receiving a typed list, a start index and a count.
 */
namespace FenrefenEngine
{
	public delegate void SyncListElementsEvent<T>(SyncElementList<T> list, int startIndex, int count) where T : class, ISyncMember, new();
}
