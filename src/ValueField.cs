namespace FenrefenEngine;

/// <summary>
/// Holds one value of type T, for other components to drive, read or link to.
/// </summary>
[Category(new string[] { "Data" })]
public class ValueField<T> : Component
{
	public readonly Sync<T> Value;
}
