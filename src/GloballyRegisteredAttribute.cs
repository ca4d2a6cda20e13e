using System;

namespace FenrefenEngine;

/// <summary>
/// Instances register with their world, which can look them up by type.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class GloballyRegisteredAttribute : Attribute
{
}
