/*
 * Exposes a synchronized dictionary whose entries are Sync<T> fields as a plain IDictionary<K, T>,
 * reading and writing each field's Value so callers never handle the fields themselves. Writes go
 * through base.Add(key), which yields the new field, and then assign its Value. Reads, copying and
 * enumeration project each stored field to its Value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine
{
    public sealed class SyncFieldDictionary<K, T> : SyncDictionary<K, Sync<T>>, IDictionary<K, T>
          where T : IEquatable<T>
    {
        public ICollection<K> Keys => elements?.Keys;

        /// <summary>
        /// Returns null rather than an empty collection while elements is null; otherwise projects
        /// each stored field through r =&gt; r.Value.
        /// </summary>
        public ICollection<T> Values => elements == null ? null : CollectionWrapperHelper.WrapCollection(elements.Values, r => r.Value, null);

        public void Add(K key, T value) => base.Add(key).Value = value;

        public bool TryGetValue(K key, out T value)
        {
            if (TryGetElement(key, out var val))
            {
                value = val.Value;
                return true;
            }

            value = default;
            return false;
        }

        public void Add(KeyValuePair<K, T> item)
        {
            ((IDictionary<K, T>)this).Add(item.Key, item.Value);
        }

        public bool Contains(KeyValuePair<K, T> item)
        {
            Sync<T> value = default;
            // False when elements is null or the key is absent; a present key matches only if
            // EqualityComparer<T>.Default judges the field's Value equal to item.Value.
            return (elements?.TryGetValue(item.Key, out value) ?? false) && EqualityComparer<T>.Default.Equals(value.Value, item.Value);
        }

        public void CopyTo(KeyValuePair<K, T>[] array, int arrayIndex)
        {
            var a = arrayIndex;
            foreach (var key in elements)
                array[a++] = new KeyValuePair<K, T>(key.Key, key.Value.Value);
        }

        public bool Remove(KeyValuePair<K, T> item)
        {
            if (!((IDictionary<K, T>)this).Contains(item))
                return false;
            return Remove(item.Key);
        }

        IEnumerator<KeyValuePair<K, T>> IEnumerable<KeyValuePair<K, T>>.GetEnumerator()
        {
            if (elements == null)
                yield break;

            foreach (var key in elements)
                yield return new KeyValuePair<K, T>(key.Key, key.Value.Value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<K, T>>)this).GetEnumerator();
        }

        public T this[K key]
        {
            get => GetElement(key).Value;
            set
            {
                // Reuses an existing field so only its Value changes; a missing key gets a new
                // field from base.Add first, and either way the assignment below sets the value.
                if (!TryGetElement(key, out var field))
                    field = base.Add(key);
                field.Value = value;
            }
        }
    }
}
