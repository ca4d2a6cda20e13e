/*
 * Generic delegate receiving one SyncField of type T.
 */
namespace FenrefenEngine
{
	public delegate void SyncFieldEvent<T>(SyncField<T> syncField);
}
