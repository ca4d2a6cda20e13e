/*
 * Generic delegate receiving a bag, a typed key and an element.
 */
using System;

namespace FenrefenEngine
{
	public delegate void SyncBagRemoveEvent<K, T>(SyncBagBase<K, T> bag, K key, T element) where K : IEquatable<K> where T : class, IWorldElement;
}
