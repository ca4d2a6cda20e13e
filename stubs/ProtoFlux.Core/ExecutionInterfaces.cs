// Replacement for ProtoFlux.Runtimes.Execution: the interfaces nodes implement to take part in
// execution, the paths of nested nodes, and the value holders behind globals.
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>A node holding a graph of its own; its instances make up the paths of contexts.</summary>
public interface IExecutionNestedNode : INode
{
}

/// <summary>The nested nodes, outermost first, a context executes in; empty at the top level.</summary>
public readonly struct NodeContextPath
{
	private readonly IExecutionNestedNode[] _path;

	public NodeContextPath(params IExecutionNestedNode[] path)
	{
		_path = path;
	}

	public int PathLength => _path?.Length ?? 0;

	public IExecutionNestedNode this[int index] => _path[index];
}

/// <summary>An element (node, output, ...) at a path of nested nodes.</summary>
public readonly struct ElementPath<T>
{
	public T Element { get; }

	public NodeContextPath Path { get; }

	public ElementPath(T element, NodeContextPath path)
	{
		Element = element;
		Path = path;
	}
}

/// <summary>A node that reads and writes a value, exposed as a variable.</summary>
public interface IVariable<C, T> : INode where C : ExecutionContext
{
	T Read(C context);

	bool Write(T value, C context);
}

/// <summary>Told when the node enters and leaves the scope of a running group.</summary>
public interface IScopeEventListener<C> where C : ExecutionContext
{
	void AddedToScope(C context);

	void RemovedFromScope(C context);
}

/// <summary>Runs Changed when an input it listens to may have changed.</summary>
public interface IExecutionChangeListener<C> : INode where C : ExecutionContext
{
	void Changed(C context);
}

/// <summary>The holder of a global's value outside the runtime.</summary>
public interface IGlobalValue
{
	bool IsWriteable { get; }
}

public interface IGlobalValue<T> : IGlobalValue
{
	T Value { get; }

	bool SetValue(T newValue);
}
