using System;

namespace FenrefenEngine;

/// <summary>
/// A sync member or worker type that is left out when saving.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
public class NonPersistentAttribute : Attribute
{
}
