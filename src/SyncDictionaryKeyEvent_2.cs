/*
 * Generic delegate receiving a typed sync dictionary and one key.
 */
namespace FenrefenEngine
{
	public delegate void SyncDictionaryKeyEvent<K, T>(SyncDictionary<K, T> dict, K key) where T : class, ISyncMember, new();
}
