// Replacement for ProtoFlux.Core: operations, the entry points impulses run. A sync operation
// returns the operation the flow continues with (null ends it); an async one returns it when done.
using System;
using System.Reflection;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

public interface IOperation
{
	INode OwnerNode { get; }

	bool IsAsync { get; }
}

public interface ISyncOperation : IOperation
{
	IOperation Execute(ExecutionContext context);
}

public interface IAsyncOperation : IOperation
{
	Task<IOperation> ExecuteAsync(ExecutionContext context);
}

/// <summary>
/// An operation field of a node. Running it calls the node's method named "Do" followed by the
/// field's name, which takes the context and returns the continuation.
/// </summary>
public class Operation : ISyncOperation
{
	private MethodInfo _method;

	public INode OwnerNode { get; }

	/// <summary>Position of the operation among the node's operation fields.</summary>
	public int Index { get; }

	public bool IsAsync => false;

	public Operation(Node owner, int index)
	{
		OwnerNode = owner;
		Index = index;
	}

	public IOperation Execute(ExecutionContext context)
	{
		_method ??= FindMethod(OwnerNode, this);
		return (IOperation)_method.Invoke(OwnerNode, BindingFlags.DoNotWrapExceptions, null, new object[] { context }, null);
	}

	internal static MethodInfo FindMethod(INode owner, object operation)
	{
		string name = null;
		foreach (var field in NodeMetadata.Get(owner.GetType()).Operations)
		{
			if (field.GetValue(owner) == operation)
			{
				name = "Do" + field.Name;
			}
		}
		for (Type t = owner.GetType(); name != null && t != null; t = t.BaseType)
		{
			var method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (method != null)
			{
				return method;
			}
		}
		throw new InvalidOperationException($"Node {owner.GetType()} has no method for operation {name ?? "(not a field of the node)"}");
	}
}

/// <summary>An asynchronous operation field; its "Do" method returns a task of the continuation.</summary>
public class AsyncOperation : IAsyncOperation
{
	private MethodInfo _method;

	public INode OwnerNode { get; }

	public int Index { get; }

	public bool IsAsync => true;

	public AsyncOperation(Node owner, int index)
	{
		OwnerNode = owner;
		Index = index;
	}

	public Task<IOperation> ExecuteAsync(ExecutionContext context)
	{
		_method ??= Operation.FindMethod(OwnerNode, this);
		return (Task<IOperation>)_method.Invoke(OwnerNode, BindingFlags.DoNotWrapExceptions, null, new object[] { context }, null);
	}
}
