using System;

namespace FenrefenEngine;

/// <summary>
/// A sync member that drives and hooks may not link to.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NonDrivableAttribute : Attribute
{
}
