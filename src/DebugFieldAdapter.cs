using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Concrete colorX adapter used as the source type when converting version 0 data of
/// DebugFieldAdapterTest.
/// </summary>
[Category(new string[] { "Debug" })]
public class DebugFieldAdapter : FieldAdapter<colorX>
{
	// Version 0 showed the source color inverted; the converted field holds the inverse, so the
	// test's InvertedColor keeps what it showed.
	protected override colorX Convert(colorX value)
	{
		return new colorX(1f - value.r, 1f - value.g, 1f - value.b, value.a, value.Profile);
	}
}
