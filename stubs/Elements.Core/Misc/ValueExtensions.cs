// Replacement for Elements.Core: ValueExtensions, small helpers that work on any value.
using System;

namespace Elements.Core
{
	public static class ValueExtensions
	{
		/// <summary>Passes the value through the function (handy after ?. on a nullable).</summary>
		public static R Map<T, R>(this T value, Func<T, R> map) => map(value);
	}
}
