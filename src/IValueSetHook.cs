namespace FenrefenEngine;

/// <summary>
/// A link that takes the writes made to the field it drives, so its owner decides what they do.
/// </summary>
public interface IValueSetHook<T>
{
	bool HasValueSetHook { get; }

	void RunValueSetHook(IField<T> field, T value);
}
