/*
 * Generic delegate receiving a typed dictionary, a key and an element.
 */
namespace FenrefenEngine
{
	public delegate void SyncDictionaryElementEvent<K, T>(SyncDictionary<K, T> dict, K key, T element) where T : class, ISyncMember, new();
}
