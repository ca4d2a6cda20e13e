// Replacement for Elements.Core: BiDictionary, a one-to-one map looked up from either side.
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Pairs each first value with one second value, so either can be found from the other.
	/// </summary>
	public class BiDictionary<A, B>
	{
		private readonly Dictionary<A, B> _byFirst = new Dictionary<A, B>();
		private readonly Dictionary<B, A> _bySecond = new Dictionary<B, A>();

		/// <summary>Adds the pair; fails (throws) when either side is paired already.</summary>
		public void Add(A first, B second)
		{
			if (_byFirst.ContainsKey(first) || _bySecond.ContainsKey(second))
			{
				throw new System.ArgumentException("One side of the pair is already in the dictionary");
			}
			_byFirst.Add(first, second);
			_bySecond.Add(second, first);
		}

		public bool ContainsFirst(A first) => _byFirst.ContainsKey(first);

		public bool TryGetSecond(A first, out B second) => _byFirst.TryGetValue(first, out second);

		public bool TryGetFirst(B second, out A first) => _bySecond.TryGetValue(second, out first);

		public bool RemoveByFirst(A first)
		{
			if (!_byFirst.Remove(first, out B second))
			{
				return false;
			}
			_bySecond.Remove(second);
			return true;
		}
	}
}
