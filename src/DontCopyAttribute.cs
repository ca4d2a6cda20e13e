using System;

namespace FenrefenEngine;

/// <summary>
/// A sync member that duplication and value copies leave alone.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DontCopyAttribute : Attribute
{
}
