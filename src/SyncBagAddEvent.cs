/*
 * Generic delegate receiving a bag, a key, an element and an isNew flag.
 */
using System;

namespace FenrefenEngine
{
	public delegate void SyncBagAddEvent<K, T>(SyncBagBase<K, T> bag, K key, T element, bool isNew) where K : IEquatable<K> where T : class, IWorldElement;
}
