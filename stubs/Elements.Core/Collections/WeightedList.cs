// Replacement for Elements.Core: WeightedList, values picked at random in proportion to their weights.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Values with weights; Sample picks one with a chance in proportion to its weight.
	/// </summary>
	public class WeightedList<T>
	{
		private readonly List<T> _values = new List<T>();
		private readonly List<float> _cumulative = new List<float>();

		public int Count => _values.Count;

		public float TotalWeight => _cumulative.Count == 0 ? 0f : _cumulative[_cumulative.Count - 1];

		/// <summary>Adds the value; weights of zero or below are never picked.</summary>
		public void Add(T value, float weight)
		{
			_values.Add(value);
			_cumulative.Add(TotalWeight + Math.Max(0f, weight));
		}

		/// <summary>The value at the point random01 (0..1) of the total weight; default when empty.</summary>
		public T Sample(float random01)
		{
			if (_values.Count == 0)
			{
				return default;
			}
			float target = Math.Clamp(random01, 0f, 1f) * TotalWeight;
			int index = _cumulative.BinarySearch(target);
			index = index < 0 ? ~index : index + 1;
			return _values[Math.Min(index, _values.Count - 1)];
		}

		public void Clear()
		{
			_values.Clear();
			_cumulative.Clear();
		}
	}
}
