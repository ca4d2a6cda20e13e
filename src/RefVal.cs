namespace FenrefenEngine;

/// <summary>
/// A value held by reference, so several readers share one current value (an input's state, a
/// device's pose) and each sees the last one written.
/// </summary>
public class RefVal<T>
{
	public T Value;

	public static implicit operator T(RefVal<T> value)
	{
		return value.Value;
	}
}
