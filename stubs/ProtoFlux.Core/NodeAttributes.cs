// Replacement for ProtoFlux.Core: the attributes that describe nodes, their members and parameters.
using System;

namespace ProtoFlux.Core;

/// <summary>The name a node is shown under; hidden nodes are left out of node browsers.</summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class NodeNameAttribute : Attribute
{
	public string Name { get; }

	public bool Hidden { get; }

	/// <summary>Shorter name for compact views; null uses Name.</summary>
	public string ShortName { get; }

	public NodeNameAttribute(string name, bool hidden = false, string shortName = null)
	{
		Name = name;
		Hidden = hidden;
		ShortName = shortName;
	}
}

/// <summary>The category path a node is listed under.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeCategoryAttribute : Attribute
{
	public string Category { get; }

	public NodeCategoryAttribute(string category)
	{
		Category = category;
	}
}

/// <summary>Nodes sharing an overload name are variants of one node for different types.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeOverloadAttribute : Attribute
{
	public string Overload { get; }

	public NodeOverloadAttribute(string overload)
	{
		Overload = overload;
	}
}

/// <summary>
/// Marks the inputs whose changes make a change listener node run Changed. A listener with no
/// marked input listens to all of its inputs.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ChangeListenerAttribute : Attribute
{
}

/// <summary>Marks a node that reports changes of its output itself, so listeners need not poll it.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class ChangeSourceAttribute : Attribute
{
}

/// <summary>Marks a node whose output may change at any time, so listeners depending on it run every update.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class ContinuouslyChangingAttribute : Attribute
{
}

/// <summary>Names the continuations an operation may continue with.</summary>
[AttributeUsage(AttributeTargets.Field)]
public class PossibleContinuationsAttribute : Attribute
{
	public string[] Continuations { get; }

	public PossibleContinuationsAttribute(params string[] continuations)
	{
		Continuations = continuations;
	}
}

/// <summary>Marks a parameter the runtime supplies itself, such as the execution context.</summary>
[AttributeUsage(AttributeTargets.Parameter)]
public class ImplicitAttribute : Attribute
{
}

/// <summary>Marks a method as a block of data model code that nodes may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class DataModelBlockAttribute : Attribute
{
}
