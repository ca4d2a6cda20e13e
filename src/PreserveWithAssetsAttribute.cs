using System;

namespace FenrefenEngine;

/// <summary>
/// Marks a component that describes the assets beside it (as AtlasInfo describes a texture's
/// frames), so it belongs with them wherever they go.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class PreserveWithAssetsAttribute : Attribute
{
}
