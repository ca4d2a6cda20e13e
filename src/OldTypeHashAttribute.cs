using System;

namespace FenrefenEngine;

/// <summary>
/// A hash the type was known by in older data; the type registry maps the hash back to this type.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
public class OldTypeHashAttribute : Attribute
{
	public readonly long Hash;

	public readonly string OldAssembly;

	public OldTypeHashAttribute(long hash, string oldAssembly = null)
	{
		Hash = hash;
		OldAssembly = oldAssembly;
	}
}
