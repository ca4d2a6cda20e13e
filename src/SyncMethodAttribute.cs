using System;

namespace FenrefenEngine;

/// <summary>
/// Marks a method that sync delegates may point at. DelegateType is the delegate shape it is meant
/// for (null: any that fits); OldNames are names it had before, so saved delegates still resolve.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public class SyncMethodAttribute : Attribute
{
	public readonly Type DelegateType;

	public readonly string[] OldNames;

	public SyncMethodAttribute(Type delegateType = null, string[] oldNames = null)
	{
		DelegateType = delegateType;
		OldNames = oldNames;
	}
}
