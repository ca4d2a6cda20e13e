// Replacement for Elements.Core's SpatialCollection3D: items with 3D bounds, queried by overlap.
// A plain list with a bounds per item stands in for the tree; RefitAndRefine has nothing to do.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	public class SpatialCollection3D<T>
	{
		private readonly List<T> _items = new List<T>();

		private readonly List<BoundingBox> _bounds = new List<BoundingBox>();

		public int Count => _items.Count;

		public void Add(T item, in BoundingBox bounds)
		{
			_items.Add(item);
			_bounds.Add(bounds);
		}

		public bool Remove(T item)
		{
			int index = _items.IndexOf(item);
			if (index < 0)
				return false;
			_items.RemoveAt(index);
			_bounds.RemoveAt(index);
			return true;
		}

		/// <summary>
		/// Gives the item new bounds; false when it is not in the collection.
		/// </summary>
		public bool UpdateBoundsIfExists(T item, in BoundingBox bounds)
		{
			int index = _items.IndexOf(item);
			if (index < 0)
				return false;
			_bounds[index] = bounds;
			return true;
		}

		public void RefitAndRefine()
		{
		}

		/// <summary>
		/// Adds the items whose bounds overlap the box and that pass the filter; returns how many.
		/// </summary>
		public int GetOverlaps(in BoundingBox box, List<T> results, Predicate<T> filter = null)
		{
			int found = 0;
			for (int i = 0; i < _items.Count; i++)
			{
				if (_bounds[i].Intersects(box) && (filter == null || filter(_items[i])))
				{
					results.Add(_items[i]);
					found++;
				}
			}
			return found;
		}
	}
}
