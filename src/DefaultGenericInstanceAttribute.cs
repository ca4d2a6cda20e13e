using System;

namespace FenrefenEngine;

/// <summary>
/// Names the instance of a generic component that the component selector offers first, e.g.
/// ValueField&lt;float&gt; for ValueField&lt;T&gt;.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class DefaultGenericInstanceAttribute : Attribute
{
	public Type Type { get; }

	public DefaultGenericInstanceAttribute(Type type)
	{
		Type = type;
	}
}
