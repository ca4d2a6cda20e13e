/*
 * A queue kept as an unsorted list. Enqeue appends the item and raises OnNewElements, and Dequeue
 * scans the whole list for the highest Priority. Enumeration follows insertion order.
 */
using System;
using System.Collections.Generic;
namespace FenrefenEngine
{
    public class PriorityQueue<T> : IEnumerable<T> where T : class, IPriorityItem
    {
        private List<T> queue = new List<T>();
        public event Action? OnNewElements;

        public int Count => queue.Count;

        public void Enqeue(T item)
        {
            queue.Add(item);
            OnNewElements?.Invoke();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        public T Dequeue()
        {
            T? max = default;
            foreach (T item in queue)
            {
                if (max == null)
                {
                    max = item;
                    continue;
                }

                // The strict comparison keeps the earliest of equal priorities: with priorities 2,
                // 5, 5 the first 5 is dequeued.
                if (max.Priority < item.Priority)
                {
                    max = item;
                }
            }

            // An empty queue returns null and removes nothing.
            if (max != null)
                queue.Remove(max);
            return max!;
        }
    }
}
