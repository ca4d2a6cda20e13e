using System;

namespace FenrefenEngine;

/// <summary>
/// A name the type was saved under before it was renamed or moved; saved data that names it still
/// loads into this type. OldAssembly is null when the type stayed in the same assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public class OldTypeNameAttribute : Attribute
{
	public readonly string OldTypename;

	public readonly string OldAssembly;

	public OldTypeNameAttribute(string oldTypename, string oldAssembly = null)
	{
		OldTypename = oldTypename;
		OldAssembly = oldAssembly;
	}
}
