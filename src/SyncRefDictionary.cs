/*
 * Adapts a synchronized dictionary of SyncRef<T> elements to IDictionary<K, T>, so callers read
 * and assign each reference's Target directly. New entries come from base.Add(key) with the target
 * assigned afterwards. Lookups, copying and enumeration project stored references to their Target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine
{
    public sealed class SyncRefDictionary<K, T> : SyncDictionary<K, SyncRef<T>>, IDictionary<K, T> where T : class, IWorldElement
    {
        public ICollection<K> Keys => elements.Keys;

        public ICollection<T> Values => CollectionWrapperHelper.WrapCollection(elements.Values, r => r.Target, null);

        public void Add(K key, T target) => base.Add(key).Target = target;

        public bool TryGetTarget(K key, out T target)
        {
            if (TryGetElement(key, out var val))
            {
                target = val.Target;
                return true;
            }

            target = default;
            return false;
        }

        public bool TryGetValue(K key, [MaybeNullWhen(false)] out T value)
            => TryGetTarget(key, out value);

        public void Add(KeyValuePair<K, T> item)
        {
            ((IDictionary<K, T>)this).Add(item.Key, item.Value);
        }

        public bool Contains(KeyValuePair<K, T> item)
        {
            // Because T is constrained to class, == compares references, so an entry matches only
            // when it points at the very same object, not merely an equal one.
            return TryGetTarget(item.Key, out var value) && value == item.Value;
        }

        public void CopyTo(KeyValuePair<K, T>[] array, int arrayIndex)
        {
            // Writes one pair per stored element in the elements' enumeration order, starting at
            // arrayIndex; two entries with arrayIndex 3 fill slots 3 and 4.
            var a = arrayIndex;
            foreach (var key in elements)
                array[a++] = new KeyValuePair<K, T>(key.Key, key.Value.Target);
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
                yield return new KeyValuePair<K, T>(key.Key, key.Value.Target);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<K, T>>)this).GetEnumerator();
        }

        public T this[K key]
        {
            get => GetElement(key).Target;
            set
            {
                // A missing key is routed through Add, which creates the reference via base.Add
                // and sets its Target, so the early return skips the assignment below.
                if (!TryGetElement(key, out var element))
                {
                    Add(key, value);
                    return;
                }

                element.Target = value;
            }
        }
    }
}
