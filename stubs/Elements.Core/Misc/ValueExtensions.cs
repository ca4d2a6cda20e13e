// Replacement for Elements.Core: ValueExtensions, small helpers that work on any value.
using System;

namespace Elements.Core
{
	public static class ValueExtensions
	{
		/// <summary>Passes the value through the function (handy after ?. on a nullable).</summary>
		public static R Map<T, R>(this T value, Func<T, R> map) => map(value);

		/// <summary>Runs the action on the value and returns the value, to set it up inline.</summary>
		public static T With<T>(this T value, Action<T> action)
		{
			action(value);
			return value;
		}
	}
}
