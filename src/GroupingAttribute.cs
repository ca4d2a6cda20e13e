using System;

namespace FenrefenEngine;

/// <summary>
/// Gathers components of one category under a group in the component selector.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class GroupingAttribute : Attribute
{
	public string GroupName { get; }

	public GroupingAttribute(string groupName)
	{
		GroupName = groupName;
	}
}
