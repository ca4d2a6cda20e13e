// Replacement for ProtoFlux.Runtimes.Execution: the base classes of executable nodes.
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>A node without a flow or value of its own; its output fields are computed on demand.</summary>
public abstract class VoidNode<C> : Node, IOutputsComputer where C : ExecutionContext
{
	/// <summary>Writes the node's output fields; called whenever one of them is evaluated.</summary>
	protected virtual void ComputeOutputs(C context)
	{
	}

	void IOutputsComputer.ComputeOutputs(ExecutionContext context)
	{
		ComputeOutputs((C)context);
	}
}

/// <summary>A node that is itself an output of an unmanaged value, computed when evaluated.</summary>
public abstract class ValueFunctionNode<C, T> : Node, ITypedOutput<T> where C : ExecutionContext where T : unmanaged
{
	INode IOutput.OwnerNode => this;

	Type IOutput.OutputType => typeof(T);

	protected abstract T Compute(C context);

	T ITypedOutput<T>.Evaluate(ExecutionContext context)
	{
		return Compute((C)context);
	}

	object IOutput.EvaluateObject(ExecutionContext context)
	{
		return Compute((C)context);
	}
}

/// <summary>A node that is itself an output of any type, computed when evaluated.</summary>
public abstract class ObjectFunctionNode<C, T> : Node, ITypedOutput<T> where C : ExecutionContext
{
	INode IOutput.OwnerNode => this;

	Type IOutput.OutputType => typeof(T);

	protected abstract T Compute(C context);

	T ITypedOutput<T>.Evaluate(ExecutionContext context)
	{
		return Compute((C)context);
	}

	object IOutput.EvaluateObject(ExecutionContext context)
	{
		return Compute((C)context);
	}
}

/// <summary>A node that is itself a synchronous operation; Run returns the continuation.</summary>
public abstract class ActionNode<C> : Node, ISyncOperation where C : ExecutionContext
{
	INode IOperation.OwnerNode => this;

	bool IOperation.IsAsync => false;

	protected abstract IOperation Run(C context);

	IOperation ISyncOperation.Execute(ExecutionContext context)
	{
		return Run((C)context);
	}
}

/// <summary>An operation that continues with Next when Do succeeds and ends the flow otherwise.</summary>
public abstract class ActionBreakableFlowNode<C> : Node, ISyncOperation where C : ExecutionContext
{
	public Continuation Next;

	INode IOperation.OwnerNode => this;

	bool IOperation.IsAsync => false;

	protected abstract bool Do(C context);

	IOperation ISyncOperation.Execute(ExecutionContext context)
	{
		return Do((C)context) ? Next.Target : null;
	}
}

/// <summary>Awaits Do, then continues with Next when it succeeded and ends the flow otherwise.</summary>
public abstract class AsyncActionBreakableFlowNode<C> : Node, IAsyncOperation where C : ExecutionContext
{
	public Continuation Next;

	INode IOperation.OwnerNode => this;

	bool IOperation.IsAsync => true;

	protected abstract Task<bool> Do(C context);

	async Task<IOperation> IAsyncOperation.ExecuteAsync(ExecutionContext context)
	{
		return await Do((C)context) ? Next.Target : null;
	}
}
