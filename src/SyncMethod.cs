using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Marks a method that sync delegates may point at. MethodType is the delegate shape it is meant
/// for (null: any that fits); OldNames are names it had before, so saved delegates still resolve.
/// GenericMapping names, for a generic method, the type arguments it takes from its worker.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public class SyncMethod : Attribute
{
	public readonly Type MethodType;

	public readonly string[] OldNames;

	public IReadOnlyList<string> GenericMapping { get; set; }

	public SyncMethod(Type methodType = null, string[] oldNames = null)
	{
		MethodType = methodType;
		OldNames = oldNames;
	}
}
