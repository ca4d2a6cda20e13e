/*
 * Exposes the value of a referenced field as a read-only value source, returning the type's
 * default when no field is referenced.
 */
using Elements.Core;

namespace FenrefenEngine
{
	[Category(new string[] { "Hidden" })]
	public class ValueFieldProxy<T> : Component, IValueSource<T>, IValueSource
	{
		public readonly SyncRef<IField<T>> Source;

		// Only engine-primitive types count as valid type arguments.
		public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

		public T Value
		{
			get
			{
				if (Source.Target == null)
				{
					return default(T);
				}
				return Source.Target.Value;
			}
		}

		object IValueSource.BoxedValue => Value;
	}
}
