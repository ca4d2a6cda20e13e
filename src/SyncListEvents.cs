/*
 * Two untyped list delegates: one takes a start index and a count, the other takes only the list.
 */
namespace FenrefenEngine
{
	public delegate void SyncListElementsEvent(ISyncList list, int startIndex, int count);

	public delegate void SyncListEvent(ISyncList list);
}
