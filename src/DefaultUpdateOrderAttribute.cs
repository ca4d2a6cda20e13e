using System;

namespace FenrefenEngine;

/// <summary>
/// The update order a component starts with; lower orders update first.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class DefaultUpdateOrderAttribute : Attribute
{
	public readonly int Order;

	public DefaultUpdateOrderAttribute(int order)
	{
		Order = order;
	}
}
