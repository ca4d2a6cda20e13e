/*
 * Generic delegate receiving one typed sync dictionary.
 */
namespace FenrefenEngine
{
	public delegate void SyncDictionaryEvent<K, T>(SyncDictionary<K, T> dict) where T : class, ISyncMember, new();
}
