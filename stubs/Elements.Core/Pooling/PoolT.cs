// Replacement for Elements.Core: Pool<T>, a shared pool of plain objects of one class.
using System.Collections.Concurrent;
using System.Reflection;

namespace Elements.Core
{
	/// <summary>
	/// Lends out objects of T and takes them back; ReturnCleaned resets every field first, so the
	/// next borrower starts fresh.
	/// </summary>
	public static class Pool<T> where T : class, new()
	{
		private static readonly ConcurrentBag<T> _items = new ConcurrentBag<T>();
		private static readonly FieldInfo[] _fields = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		public static T Borrow() => _items.TryTake(out T item) ? item : new T();

		public static void ReturnCleaned(ref T value)
		{
			if (value == null)
			{
				return;
			}
			foreach (FieldInfo field in _fields)
			{
				if (!field.IsInitOnly)
				{
					field.SetValue(value, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
				}
			}
			_items.Add(value);
			value = null;
		}
	}
}
