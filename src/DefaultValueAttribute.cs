using System;

namespace FenrefenEngine;

/// <summary>
/// The value a sync field takes when its worker is created, before OnAwake runs.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class DefaultValueAttribute : Attribute
{
	public readonly object Default;

	/// <summary>
	/// False leaves the value to the worker's own setup; the attribute then only documents it.
	/// </summary>
	public readonly bool Apply;

	public DefaultValueAttribute(object value, bool apply = true)
	{
		Default = value;
		Apply = apply;
	}
}
