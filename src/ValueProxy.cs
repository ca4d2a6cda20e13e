using Elements.Core;

namespace FenrefenEngine;

[Category("Common UI/Proxies")]
public class ValueProxy<T> : Component, IValueSource<T>
{
	public readonly Sync<T> Value;

	/// <summary>
	/// Only engine-primitive types are valid type arguments for this proxy.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	T IValueSource<T>.Value => Value.Value;

	object IValueSource.BoxedValue => Value.Value;
}
