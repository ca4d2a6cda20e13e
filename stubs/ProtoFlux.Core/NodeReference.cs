// Replacement for ProtoFlux.Core: a node field that refers to another node of the graph.
using System;

namespace ProtoFlux.Core;

public interface INodeReference
{
	Type TargetType { get; }

	INode Target { get; set; }
}

public struct NodeReference<T> : INodeReference where T : class, INode
{
	public T Target { get; set; }

	public Type TargetType => typeof(T);

	INode INodeReference.Target
	{
		get => Target;
		set => Target = value == null ? null : value as T ?? throw new ArgumentException($"Node {value} is not a {typeof(T)}");
	}
}
