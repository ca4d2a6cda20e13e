// Replacement for Elements.Core: EnumerableWrapper, lets foreach use a struct enumerator made on demand.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Wraps a function that makes a struct enumerator, so the owner can be walked with foreach
	/// without allocating an enumerator object.
	/// </summary>
	public readonly struct EnumerableWrapper<T, E> : IEnumerable<T> where E : struct, IEnumerator<T>
	{
		private readonly Func<E> _getEnumerator;

		public EnumerableWrapper(Func<E> getEnumerator)
		{
			_getEnumerator = getEnumerator;
		}

		/// <summary>Made with no function (the default value).</summary>
		public bool IsNull => _getEnumerator == null;

		public E GetEnumerator() => _getEnumerator();

		IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
