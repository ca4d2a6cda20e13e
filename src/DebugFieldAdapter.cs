using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Concrete colorX adapter used as the source type when converting version 0 data of
/// DebugFieldAdapterTest.
/// </summary>
[Category(new string[] { "Debug" })]
public class DebugFieldAdapter : FieldAdapter<colorX>
{
}
