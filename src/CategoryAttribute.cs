using System;

namespace FenrefenEngine;

/// <summary>
/// Places a component or node in the component browser, one path per entry ("Transform/Drivers").
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum, Inherited = false)]
public class CategoryAttribute : Attribute
{
	public readonly string[] Paths;

	public CategoryAttribute(params string[] paths)
	{
		Paths = paths;
	}
}
