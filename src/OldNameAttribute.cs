using System;

namespace FenrefenEngine;

/// <summary>
/// Names a sync member had before it was renamed; loading looks them up when the current name is
/// missing from the saved data.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
public class OldNameAttribute : Attribute
{
	public readonly string[] OldNames;

	public OldNameAttribute(params string[] oldNames)
	{
		OldNames = oldNames;
	}
}
