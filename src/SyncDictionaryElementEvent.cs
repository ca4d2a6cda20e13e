/*
 * Untyped delegate receiving a dictionary, a boxed key and a sync member.
 */
namespace FenrefenEngine
{
	public delegate void SyncDictionaryElementEvent(ISyncDictionary dictionary, object key, ISyncMember element);
}
